<%@ Application Codebehind="Global.asax.cs" Inherits="onlineShoppingStore.MvcApplication" Language="C#" %>
