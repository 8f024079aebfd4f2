/*
 * Admin pages for listing, adding, editing and deleting products, open only to signed-in users
 * because of Authorize. Writes go through the injected admin repository, which opens a fresh
 * context per call, while the edit form loads its product from this controller's own context.
 * Uploaded images are stored under /images/ and their site-relative path saved on the product.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using eadp1.Models;

namespace eadp1.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        IAdminRepository repository = null;

        public AdminController(IAdminRepository repository)
        {
            this.repository = repository;
        }

        Database1Entities1 db = new Database1Entities1();

        public ActionResult Index()
        {
            return View(repository.showAdminHome());
        }
        [HttpPost]
        public ActionResult delete(int id = 0)
        {
            // Removes the product when it exists, then redirects to the list; an unknown id
            // changes nothing.
            repository.delete(id);
            return RedirectToAction("Index");
            
        }

        public ActionResult addProduct() {

            return View();
        }

        [HttpPost]
        public ActionResult addProduct(Product p)
        {
            HttpPostedFileBase file = Request.Files[0];

            string fileName = Path.GetFileName(file.FileName);
            // Trailing separators are trimmed so the folder can be compared with
            // Path.GetDirectoryName of the final file path.
            string folder = Path.GetFullPath(Server.MapPath("/images/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(folder, fileName ?? string.Empty));
            // Answers 400 for an empty name, an extension other than jpg, jpeg, png or gif
            // (checked case-insensitively, so photo.PNG passes), or a combined path whose
            // directory is not the images folder itself.
            if (string.IsNullOrEmpty(fileName) || !new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(fileName).ToLowerInvariant()) || !string.Equals(Path.GetDirectoryName(fullPath), folder, StringComparison.OrdinalIgnoreCase))
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            }

            file.SaveAs(fullPath);
            string filepath = "/images/" + fileName;

            // The stored link is site-relative, e.g. /images/photo.PNG, and fills the required
            // imgLink before the product is added.
            p.imgLink = filepath;
            repository.add(p);

            return View();
        }

        public ActionResult edit(int id=0)
        {
            Product p = db.Products.Find(id);
            return View(p);
        }

        [HttpPost]
        public ActionResult edit(Product p)
        {
            // editSave marks every column modified, so the posted values overwrite the stored row
            // with the same Id.
            repository.editSave(p);

            return RedirectToAction("Index");
        }

        public ActionResult men()
        {
            return View(repository.showMen());
        }

        public ViewResult women()
        {
            return View(repository.showWomen());
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }

    }
}
