/*
 * One cart row: the buyer's name plus a copy of a product's key, item number, description, type
 * label and price.
 */
using System;

namespace onlineShoppingStore.Models
{
    public partial class cart
    {
        public int Id { get; set; }
        public string user { get; set; }
        public string productNmae { get; set; }
        public string productType { get; set; }
        public Nullable<int> price { get; set; }
        public Nullable<int> productId { get; set; }
        
    }
}
