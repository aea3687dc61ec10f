/*
 * Handles data access for Product, Supplier and the many-to-many link between them through
 * ManyToManyEntities. Each class creates one context in its constructor, and every method disposes
 * it in a using block, so one instance serves one call. UpdateRelationship creates a new context
 * between its delete and insert steps. Reads call ToList before disposal, and the link queries
 * return DTOGenericObject values with an ID and a Name.
 */
using System.Collections.Generic;
using System.Linq;


namespace ManyToMany.Model.DML
{
    public class DMLProduct
    {
        private ManyToManyEntities conn;

        public DMLProduct()
        {
            conn = new ManyToManyEntities();
        }

        public List<Product> GetAll()
        {
            // ToList runs the query inside the block, before the context is disposed.
            using (conn)
            {
                return conn.Product.ToList();
            }
        }
    }

    public class DMLProductSupplier
    {
        private ManyToManyEntities conn;

        public DMLProductSupplier()
        {
            conn = new ManyToManyEntities();
        }

        /// <summary>
        /// Adds both new entities and the link between them, and a single SaveChanges stores all
        /// three.
        /// </summary>
        public void InsertWithoutData(Product prod, Supplier sup)
        {
            using (conn)
            {
                conn.Product.Add(prod);
                conn.Supplier.Add(sup);
                prod.Supplier.Add(sup);
                conn.SaveChanges();
            }
        }

        public void InsertWithData(long productID, long supplierID)
        {
            using (conn)
            {
                // These entities carry only their keys; no other column is set.
                var prod = new Product { ProductID = productID };
                conn.Product.Add(prod);
                conn.Product.Attach(prod);

                var sup = new Supplier { SupplierID = supplierID };
                conn.Supplier.Add(sup);
                conn.Supplier.Attach(sup);

                prod.Supplier.Add(sup);
                conn.SaveChanges();
            }
        }

        public void DeleteRelationship(long productID, long supplierID)
        {
            using (conn)
            {
                // If no product matches, prod is null and there is no link to remove.
                var prod = conn.Product.FirstOrDefault(p => p.ProductID == productID);
                var sup = conn.Supplier.FirstOrDefault(s => s.SupplierID == supplierID);

                prod?.Supplier.Remove(sup);
                conn.SaveChanges();
            }
        }

        /// <summary>
        /// Runs as a delete followed by an insert, and the old link is removed and saved before the
        /// new one is written.
        /// </summary>
        public void UpdateRelationship(long oldProductID, long oldSupplierID, long newProductID, long newSupplierID)
        {
            DeleteRelationship(oldProductID, oldSupplierID);
            // DeleteRelationship disposed the previous context, so the insert needs a new one.
            conn = new ManyToManyEntities();
            InsertWithData(newProductID, newSupplierID);
        }

        public List<DTOGenericObject> GetProductBySupplier(long supplierID)
        {
            using (conn)
            {
                // Filters to the supplier, flattens its products and projects each to its ID and
                // name; an unmatched ID gives an empty list.
                return conn.Supplier.Where(s => s.SupplierID == supplierID)
                    .SelectMany(s => s.Product)
                    .Select(p => new DTOGenericObject { ID = p.ProductID, Name = p.ProductName })
                    .ToList();
            }
        }

        public List<DTOGenericObject> GetSupplierByProduct(long productID)
        {
            using (conn)
            {
                // Mirrors the supplier query and returns the suppliers linked to the product.
                return conn.Product.Where(p => p.ProductID == productID)
                    .SelectMany(p => p.Supplier)
                    .Select(s => new DTOGenericObject { ID = s.SupplierID, Name = s.SupplierName })
                    .ToList();
            }
        }


    }

    public class DMLSupplier
    {
        private ManyToManyEntities conn;

        public DMLSupplier()
        {
            conn = new ManyToManyEntities();
        }

        public List<Supplier> GetAll()
        {
            using (conn)
            {
                return conn.Supplier.ToList();
            }
        }
    }
}
