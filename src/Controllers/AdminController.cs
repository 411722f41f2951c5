/*
 * Serves the administrator's pages for managing the five product catalogues (laptops, mobiles,
 * clothes, desktops, footwear) and the sales report. Ninject supplies one data service per
 * catalogue through the constructor, and the actions reach stored data only through these
 * services. Add and update actions read the posted form fields itemNum, desc and price plus an
 * uploaded image. They store the image under /images/ and save its URL path with the record.
 * Delete and edit actions work by the item's key id, and updates keep the old image when no new
 * file is sent.
 */
using onlineShoppingStore.Models;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace onlineShoppingStore.Controllers
{
    public class AdminController : Controller
    {
        //
        // GET: /Admin/

        Ilaptop l1;
        Imobile m1;
        Iclothes c1;
        Idesktop d1;
        IfootWear f1;
        Ireport r1;
        /// <summary>
        /// Each argument is resolved from the bindings in NinjectWebCommon.RegisterServices, and
        /// the controller only keeps them for its actions.
        /// </summary>
        public AdminController(Ilaptop l2,Imobile m2,Iclothes c2,Idesktop d2,IfootWear f2,Ireport r2)
        {
            l1 = l2;
            m1 = m2;
            c1 = c2;
            d1 = d2;
            f1 = f2;
            r1 = r2;
        }

        public ActionResult Index()
        {
            return View();
        }
        public ActionResult contact()
        {
            return View();
        }
        public ActionResult add()
        {
            return View();
        }
        public ActionResult news()
        {
            return View();
        }
        public ActionResult preview()
        {
            return View();
        }
        public ActionResult about()
        {
            return View();
        }
        public ActionResult login()
        {
            // Logging out from the admin area just returns to the home page; nothing is cleared
            // here.
            return RedirectToAction("Index", "Home");
        }
        public ActionResult register()
        {
            return View();
        }
        public ActionResult edit()
        {
            return View();
        }

        [HttpPost]
        public ActionResult addLaptop ()
        {

            laptop l = new laptop();
            // int.Parse throws when itemNum or price is missing or not a whole number, so a bad
            // form fails the request before any file is written.
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            l.price_ = int.Parse(Request["price"]);
            // imageName rejects non-image extensions with a 400 before anything is saved; files
            // with the same name map to the same path under /images/.
            HttpPostedFileBase fileBase = Request.Files["image"];
            var filename = imageName(fileBase);
            // MapPath turns the site-relative path into a disk path, while the record keeps the
            // site-relative form so pages can link to it. Example: cat.png is written to the
            // site's images folder and stored as /images/cat.png.
            var path = Server.MapPath("/images/" +filename);
            fileBase.SaveAs(path);
            l.image = "/images/" + filename;
            // The file is already on disk at this point, so a failure while storing the record
            // leaves the image behind.
            l1.addLaptop(l);

            // Returns to the add form so another item can be entered.
            return RedirectToAction("add", "admin");
        }

        [HttpPost]
        public ActionResult addMobile()
        {

            mobile l = new mobile();
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            // Same steps as addLaptop, except that this model's price property is price rather
            // than price_.
            l.price = int.Parse(Request["price"]);

            HttpPostedFileBase fileBase = Request.Files["image"];
            var filename = imageName(fileBase);
            var path = Server.MapPath("/images/" + filename);
            fileBase.SaveAs(path);
            l.image = "/images/" + filename;
           

            m1.addMobile(l);

            return RedirectToAction("add", "admin");
        }

        [HttpPost]
        public ActionResult addClothes()
        {

            clothing l = new clothing();
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            l.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            var filename = imageName(fileBase);
            var path = Server.MapPath("/images/" + filename);
            fileBase.SaveAs(path);
            l.image = "/images/" + filename;
            

            c1.addClothes(l);

            return RedirectToAction("add", "admin");
        }

        [HttpPost]
        public ActionResult addDesktop()
        {

            desktop l = new desktop();
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            l.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            var filename = imageName(fileBase);
            var path = Server.MapPath("/images/" + filename);
            fileBase.SaveAs(path);
            l.image = "/images/" + filename;
           

            d1.addDesktop(l);

            return RedirectToAction("add", "admin");
        }

        [HttpPost]
        public ActionResult addFootwear()
        {

            footWear l = new footWear();
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            l.price = int.Parse(Request["price"]);

            HttpPostedFileBase fileBase = Request.Files["image"];
            var filename = imageName(fileBase);
            var path = Server.MapPath("/images/" + filename);
            fileBase.SaveAs(path);
            l.image = "/images/" + filename;

            f1.addFootWear(l);

            return RedirectToAction("add", "admin");
        }
        /// <summary>
        /// Each Delete* action lists a whole catalogue for the admin to pick from; the item actions
        /// below then work by key.
        /// </summary>
        public ActionResult DeleteClothes()
        {
            return View(c1.getList());
        }
        public ActionResult DeleteDesktop()
        {
            return View(d1.getList());
        }
        public ActionResult DeleteFootwear()
        {
            return View(f1.getList());
        }

        public ActionResult DeleteLaptop()
        {
            return View(l1.getList());
        }

        public ActionResult DeleteMobile()
        {
            return View(m1.getList());
        }

        public ActionResult DeleteClotheItem(int id)
        {
            // Deleting an id that does not exist changes nothing, because deleteClothes skips a
            // null result, and the action still returns to the edit page.
            c1.deleteClothes(id);
            return RedirectToAction("edit", "admin");
        }
        public ActionResult EditClothesItem(int id)
        {
            // findClothes returns null for an unknown id, so the view then gets a null model.
            return View(c1.findClothes(id));
        }

        public ActionResult DeleteDesktopItem(int id)
        {
            d1.deleteDesktop(id);
            return RedirectToAction("edit", "admin");
        }
        public ActionResult EditDesktopItem(int id)
        {
            return View(d1.findDesktop(id));
        }

        public ActionResult DeleteFootwearItem(int id)
        {
            f1.deleteFootWear(id);
            return RedirectToAction("edit", "admin");
        }
        public ActionResult EditFootwearItem(int id)
        {
            return View(f1.findFootWear(id));
        }

        public ActionResult DeleteLaptopItem(int id)
        {
            l1.deleteLaptop(id);
            return RedirectToAction("edit", "admin");
        }
        public ActionResult EditLaptopItem(int id)
        {
            return View(l1.findLaptop(id));
        }

        public ActionResult DeleteMobileItem(int id)
        {
            m1.deleteMobile(id);
            return RedirectToAction("edit", "admin");
        }
        public ActionResult EditMobileItem(int id)
        {
            return View(m1.findMobile(id));
        }

        [HttpPost]
        public ActionResult UpdateDesktopConfirmed(int id)
        {

            // The posted form replaces every field of the stored desktop with key id; itemNum
            // comes from the form, so it can differ from id.
            desktop d = new desktop();
            d.itemNum = int.Parse(Request["itemNum"]);
            d.desc = Request["desc"];
            d.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            // A file input left empty still posts a part with ContentLength 0, so the stored image
            // path is copied from the current record instead of being cleared.
            if (fileBase.ContentLength > 0)
            {
                var filename = imageName(fileBase);
                var path = Server.MapPath("/images/" + filename);
                fileBase.SaveAs(path);
                d.image = "/images/" + filename;
            }
            else
                d.image = d1.findDesktop(id).image;
            
            d1.updateDesktop(id ,d );
           
            // Update actions return to the admin home page, while the add actions return to the
            // add form.
            return RedirectToAction("Index", "admin");
        }
        [HttpPost]
        public ActionResult UpdateClotheConfirmed(int id)
        {

            clothing c = new clothing();
            c.itemNum = int.Parse(Request["itemNum"]);
            c.desc = Request["desc"];
            c.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            if (fileBase.ContentLength > 0)
            {
                var filename = imageName(fileBase);
                var path = Server.MapPath("/images/" + filename);
                fileBase.SaveAs(path);
                c.image = "/images/" + filename;
            }
            else
                c.image = c1.findClothes(id).image;
            // updateClothes finds the record again by id and copies the four fields onto it.
            c1.updateClothes(id,c);
            return RedirectToAction("Index", "admin");
        }

        [HttpPost]
        public ActionResult UpdateFootwearConfirmed(int id)
        {

            footWear f = new footWear();
            f.itemNum = int.Parse(Request["itemNum"]);
            f.desc = Request["desc"];
            f.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            if (fileBase.ContentLength > 0)
            {
                var filename = imageName(fileBase);
                var path = Server.MapPath("/images/" + filename);
                fileBase.SaveAs(path);
                f.image = "/images/" + filename;
            }
            else
                f.image = f1.findFootWear(id).image;
            f1.updateFootWear(id,f );
            return RedirectToAction("Index", "admin");
        }

        [HttpPost]
        public ActionResult UpdateLaptopConfirmed(int id)
        {

            laptop l = new laptop();
            l.itemNum = int.Parse(Request["itemNum"]);
            l.desc = Request["desc"];
            // The laptop model keeps its price in price_, so this is the only update that sets
            // that property.
            l.price_ = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            if (fileBase.ContentLength > 0)
            {
                var filename = imageName(fileBase);
                var path = Server.MapPath("/images/" + filename);
                fileBase.SaveAs(path);
                l.image = "/images/" + filename;
            }
            else
                l.image = l1.findLaptop(id).image;
           
            l1.updateLaptop(id,l);
            return RedirectToAction("Index", "admin");
        }

        [HttpPost]
        public ActionResult UpdateMobileConfirmed(int id)
        {

            mobile m = new mobile();
            m.itemNum = int.Parse(Request["itemNum"]);
            m.desc = Request["desc"];
            m.price = int.Parse(Request["price"]);
            HttpPostedFileBase fileBase = Request.Files["image"];
            if (fileBase.ContentLength > 0)
            {
                var filename = imageName(fileBase);
                var path = Server.MapPath("/images/" + filename);
                fileBase.SaveAs(path);
                m.image = "/images/" + filename;
            }
            else
                m.image = m1.findMobile(id).image;
           
            m1.updateMobile(id,m );
            return RedirectToAction("Index", "admin");
        }

        // The uploaded file's name, refused unless it ends as an image does: images/ is served as it stands.
        static string imageName(HttpPostedFileBase fileBase)
        {
            // GetFileName drops any directory part the browser sent, so only the last segment is
            // used. Example: C:\pics\cat.PNG becomes cat.PNG.
            var filename = Path.GetFileName(fileBase.FileName);
            // The extension is lowercased before the check, so cat.PNG passes, while cat.png.exe
            // and a name with no extension are refused.
            if (!new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp" }.Contains(Path.GetExtension(filename).ToLowerInvariant()))
            {
                throw new HttpException(400, "Not an image: " + filename);
            }
            return filename;
        }

        public ActionResult report()
        {
            // Lists every stored report row; CustomerController.CheckOut writes one for each
            // checkout of a non-empty cart.
            return View(r1.getList());
        }



    }
}
