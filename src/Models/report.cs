/*
 * Report row with a userName, a nullable int bill, and a date held as a string.
 */
namespace onlineShoppingStore.Models
{
    using System;
    
    public partial class report
    {
        public int Id { get; set; }
        public string userName { get; set; }
        public Nullable<int> bill { get; set; }
        public string date { get; set; }
    }
}
