/*
 * Reads products by type (1 for showMen, 2 for showWomen) or by id, through one context kept for
 * the repository's lifetime and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Net.Http;

namespace eadp1.Models
{
    public class ProductRepository : IProductRepository, IDisposable
    {
        Database1Entities1 db = new Database1Entities1();
        
        public List<Product> showMen(){
            var data = db.Products.Where(p => p.type == 1);
            return data.ToList();
        }

        public List<Product> showWomen()
        {
            var data = db.Products.Where(p => p.type == 2);
            return data.ToList();
        }

        public Product showDetail(int id)
        {
            var data = db.Products.Where(p => p.Id==id );
            List<Product> l = data.ToList();
            // Throws ArgumentOutOfRangeException when no product has the id, since the list is
            // then empty.
            return l[0]; 
        }

        public void Dispose()
        {
            db.Dispose();
        }
     }
}
