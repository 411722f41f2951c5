/*
 * Footwear row with an int Id; itemNum and price are nullable, so a row without a price never
 * matches a range.
 */
namespace onlineShoppingStore.Models
{
    using System;
    
    public partial class footWear
    {
        public int Id { get; set; }
        public Nullable<int> itemNum { get; set; }
        public string desc { get; set; }
        public Nullable<int> price { get; set; }
        public string image { get; set; }
    }
}
