/*
 * Product data access for the admin area. Every method opens and disposes its own context, so
 * lists are materialized with ToList before the context closes and callers get detached objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eadp1.Models
{
    public class AdminRepository : IAdminRepository
    {  
        public void delete(int id=0)
        {
            using (var db = new Database1Entities1())
            {
                var data = db.Products.Find(id);
                if (data != null) db.Products.Remove(data);
                // SaveChanges runs even when no product was found; it then has nothing pending to
                // write.
                db.SaveChanges();

            }
          
        }

         public List<Product> showAdminHome()
        {
            using (var db = new Database1Entities1())
            {
                return db.Products.ToList();
            }         
        }

        public void add(Product p)
        {
            using (var db = new Database1Entities1())
            {
                db.Products.Add(p);
                db.SaveChanges();
            }
        }

        public void editSave(Product p)
        {
            using (var db = new Database1Entities1())
            {
                // Attaches the detached product and marks all its properties modified, so
                // SaveChanges updates the row matching its Id with every posted value.
                db.Entry(p).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                db.SaveChanges();
            }
        }

        public List<Product> showMen()
        {
            List<Product> p1;
            using (var db = new Database1Entities1())
            {
                // Type 1 selects the products this method returns; showWomen uses type 2.
                var data = db.Products.Where(p => p.type == 1);
                p1 = data.ToList();
            }
            return p1;
        }

        public List<Product> showWomen()
        {
            List<Product> p1;
            using (var db = new Database1Entities1())
            {
                var data = db.Products.Where(p => p.type == 2);
                p1 = data.ToList();
            }
            return p1;
        }
    }
}
