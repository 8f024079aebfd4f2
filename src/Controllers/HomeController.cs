using System;
using System.Web;
using System.Web.Mvc;
using eadp1.Models;

namespace eadp1.Controllers
{
    public class HomeController : Controller
    {
        IHomeRepository o = null;

        public HomeController(IHomeRepository u)
        {
            o = u;
        }

        Database1Entities1 db = new Database1Entities1();

        public ActionResult Index()
        {
            return View(o.showHome());
        }

        public ViewResult about()
        {
            return View();
        }

        public ViewResult contact()
        {
            return View();
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
