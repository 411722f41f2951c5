/*
 * Account row; MetadataType pulls the validation rules and labels for user and password from
 * LoginMetaData.
 */
namespace onlineShoppingStore.Models
{
    using System.ComponentModel.DataAnnotations;
    
    [MetadataType(typeof(LoginMetaData))]
    public partial class login
    {
        public int Id { get; set; }
        public string user { get; set; }
        public string password { get; set; }
    }
}
