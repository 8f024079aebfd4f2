/*
 * Shopper-facing product pages and two JSON search endpoints. Category lists come from the
 * request-scoped product repository, while the detail page, the full list and both searches query
 * the controller's own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eadp1.Models;

namespace eadp1.Controllers
{
    public class ProductController : Controller
    {
        IProductRepository repository = null;

        public ProductController(IProductRepository repository) {
            this.repository = repository;
        }

        Database1Entities1 db = new Database1Entities1();

        public ActionResult men()
        {          
            return View(repository.showMen()); 
        }

        public ViewResult women()
        {
            return View(repository.showWomen());
        }

        public ActionResult showDetail(int id=0)
        {
            // Find returns null for an unknown id, and the view then gets a null model.
            Product p = db.Products.Find(id);
            return View(p);
        }

        public ViewResult products() {
            return View(db.Products.ToList());
        }

        public ViewResult showCart()
        {
            return View();
        }

        public JsonResult searchedItems(string key)
        {
            // Exact, whole-value match on brandName; the results are copied into a list and
            // serialized with GET allowed.
            var data = db.Products.Where(data1 => data1.brandName.Equals(key));

            List<Product> dt = new List<Product>();

            foreach (Product d in data)
            {
                dt.Add(d);
            }

            return Json(dt, JsonRequestBehavior.AllowGet);
        }

        public JsonResult searchedItems1(int a, int b)
        {
            List<Product> dt = new List<Product>();
            List<Product> temp = dt;
            // Bounds may arrive in either order and both are exclusive: a=50, b=10 returns prices
            // 11 through 49, and a equal to b returns an empty list.
            if (a < b)
            {
                 temp = db.Products.Where(p=>p.price>a && p.price<b).ToList();
            }
            else
            {
                temp = db.Products.Where(p => p.price > b && p.price < a).ToList();
            }
                foreach (Product d in temp)
                {
                    dt.Add(d);
                }

            return Json(dt, JsonRequestBehavior.AllowGet);
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
