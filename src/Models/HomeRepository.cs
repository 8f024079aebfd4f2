/*
 * Loads the type 3 products for the home page through a context held for the repository's lifetime
 * and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace eadp1.Models
{
    public class HomeRepository : IHomeRepository, IDisposable
    {
        Database1Entities1 db = new Database1Entities1();

        public List<Product> showHome()
        {
            var data = db.Products.Where(p => p.type == 3);
            return data.ToList();
        }

        public void Dispose()
        {
            db.Dispose();
        }
    }
}
