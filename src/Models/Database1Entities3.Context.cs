/*
 * Entity Framework context with one DbSet per table. Each repository class below creates its own
 * instance, so each one keeps its own change tracker.
 */
namespace onlineShoppingStore.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class Database1Entities3 : DbContext
    {
        /// <summary>
        /// Takes the model and the connection from the config entry named Database1Entities3.
        /// </summary>
        public Database1Entities3()
            : base("name=Database1Entities3")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws if Entity Framework tries to build a Code First model for this context, so
            // the mapping has to come from the configured model.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<cart> carts { get; set; }
        public DbSet<clothing> clothings { get; set; }
        public DbSet<desktop> desktops { get; set; }
        public DbSet<footWear> footWears { get; set; }
        public DbSet<laptop> laptops { get; set; }
        public DbSet<login> logins { get; set; }
        public DbSet<mobile> mobiles { get; set; }
        public DbSet<report> reports { get; set; }
    }
}
