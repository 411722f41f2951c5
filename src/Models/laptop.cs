/*
 * Laptop row; its price column is named price_, which both the range filter and the update in
 * laptopUpdate use.
 */
namespace onlineShoppingStore.Models
{
    using System;
    
    public partial class laptop
    {
        public int Id { get; set; }
        public Nullable<int> itemNum { get; set; }
        public string desc { get; set; }
        public Nullable<int> price_ { get; set; }
        public string image { get; set; }
    }
}
