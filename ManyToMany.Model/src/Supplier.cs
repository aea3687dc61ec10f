/*
 * Supplier entity, the other side of the many-to-many link with Product.
 */
using System.Collections.Generic;

namespace ManyToMany.Model
{
    public class Supplier
    {
        public Supplier()
        {
            this.Product = new HashSet<Product>();
        }
    
        public long SupplierID { get; set; }
        public string SupplierName { get; set; }
    
        /// <summary>
        /// Virtual, so Entity Framework proxies can lazy-load the linked products.
        /// </summary>
        public virtual ICollection<Product> Product { get; set; }
    }
}
