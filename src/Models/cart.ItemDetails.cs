/*
 * Cart entity columns for the item number, image, description and the user name of the row.
 */
namespace onlineShoppingStore.Models
{
    using System;
    
    public partial class cart
    {
        public Nullable<int> itemNum { get; set; }
        public string image { get; set; }
        public string desc { get; set; }
        public string userName { get; set; }
    }
}
