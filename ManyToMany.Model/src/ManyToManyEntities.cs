/*
 * Exposes Product and Supplier sets through an Entity Framework context that reads the connection
 * string named ManyToManyEntities.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace ManyToMany.Model
{
    public class ManyToManyEntities : DbContext
    {
        public ManyToManyEntities()
            : base("name=ManyToManyEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building the model, so the connection string
            // must supply the model metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Product> Product { get; set; }
        public DbSet<Supplier> Supplier { get; set; }
    }
}
