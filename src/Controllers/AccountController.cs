using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using System.Web.Security;
using eadp1.Models;

namespace eadp1.Controllers
{
    public class AccountController : Controller
    {
        IUserRepository repository = null;

        public AccountController(IUserRepository repository) {
            this.repository = repository;
        }

        Database1Entities1 db = new Database1Entities1();

        // GET: Account
        public ActionResult register()
        {
            return View();
        }

        [HttpPost]
        public ActionResult register(User user1) {


            if (ModelState.IsValid)
            {
                repository.save(user1);
            }
            return View(); 
        }

        public JsonResult checkName()
        {
            string uname = Request["name"];
            var data = db.Users.Where(data1 => data1.name.Equals(uname));
            User user = data.FirstOrDefault();

            if (user != null)
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
        }


        public ActionResult login()
        {
            string n = Request.Form["name"];
            string p1 = Request.Form["password"];
            var result = db.Users.Where(p => p.name.Equals(n)).ToList().Where(p => Crypto.VerifyHashedPassword(p.password, p1));
            List<User> temp = result.Select(p => p).ToList();
            foreach (User re in temp) {
                if (re.email != null)
                {
                    TempData["x"] = true;
                    FormsAuthentication.SetAuthCookie(re.name, false);
                    return RedirectToAction("Index", "Home");
                }
                else {
                    TempData["x"] = false;
                    return RedirectToAction("login");
                }
            }

            return View();
        }

        public ViewResult goHome()
        {
            return View();
        }

        public ViewResult saveResponse() {
            return View();

        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
