/*
 * Product entity linked many-to-many to Supplier through its Supplier collection.
 */
using System.Collections.Generic;

namespace ManyToMany.Model
{
    public class Product
    {
        public Product()
        {
            // Starts empty, so adding suppliers needs no null check.
            this.Supplier = new HashSet<Supplier>();
        }
    
        public long ProductID { get; set; }
        public string ProductName { get; set; }
    
        public virtual ICollection<Supplier> Supplier { get; set; }
    }
}
