/*
 * Serves the home page, filled with type 3 products from the injected home repository, plus the
 * static about and contact views; Dispose releases the controller's own context.
 */
using System;
using System.Web;
using System.Web.Mvc;
using eadp1.Models;

namespace eadp1.Controllers
{
    public class HomeController : Controller
    {
        IHomeRepository repository = null;

        public HomeController(IHomeRepository repository)
        {
            this.repository = repository;
        }

        Database1Entities1 db = new Database1Entities1();

        public ActionResult Index()
        {
            return View(repository.showHome());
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
