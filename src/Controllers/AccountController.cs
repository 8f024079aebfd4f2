/*
 * Handles sign-up, a name-availability check and sign-in. Registration goes through the injected
 * user repository, which hashes and stores the user. The name check and login query the
 * controller's own context directly, and login checks the typed password against the stored hash
 * before setting a forms-authentication cookie.
 */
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

        /// <summary>
        /// Context owned by this controller for the direct queries, released in Dispose.
        /// </summary>
        Database1Entities1 db = new Database1Entities1();

        // GET: Account
        public ActionResult register()
        {
            return View();
        }

        [HttpPost]
        public ActionResult register(User user1) {


            // Invalid input is not saved; the same view is returned either way, so its validation
            // messages can show.
            if (ModelState.IsValid)
            {
                repository.save(user1);
            }
            return View(); 
        }

        public JsonResult checkName()
        {
            string uname = Request["name"];
            // Exact match on name: the JSON result is true when such a user exists and false
            // otherwise, and AllowGet lets it answer a GET request.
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
            string name = Request.Form["name"];
            string password = Request.Form["password"];
            // Rows are filtered by name in the database, then brought into memory with ToList
            // because Crypto.VerifyHashedPassword runs in .NET, not in SQL; only users whose
            // stored hash matches the typed password remain.
            var result = db.Users.Where(p => p.name.Equals(name)).ToList().Where(p => Crypto.VerifyHashedPassword(p.password, password));
            // Only the first matching user decides the outcome: a non-null email signs in with a
            // session cookie and goes home, otherwise TempData flags failure and the browser is
            // sent back to login. With no match, the login view is rendered.
            foreach (User user in result) {
                if (user.email != null)
                {
                    TempData["loggedIn"] = true;
                    FormsAuthentication.SetAuthCookie(user.name, false);
                    return RedirectToAction("Index", "Home");
                }
                else {
                    TempData["loggedIn"] = false;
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
