/*
 * Serves the shopper's pages: catalogue listings, a cart, checkout and a price search. A shopper
 * counts as signed in when Session["name"] is set, which HomeController.validateLogin does. The
 * cart and checkout actions send anyone else to the login page. Adding to the cart copies the
 * chosen product into a cart row through the Icart service, and checkout totals those rows, writes
 * a report and empties the cart.
 */
using onlineShoppingStore.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace onlineShoppingStore.Controllers
{
    public class CustomerController : Controller
    {
        //
        // GET: /Customer/

        Ilaptop l1;
        Imobile m1;
        Iclothes c1;
        Idesktop d1;
        IfootWear f1;
        Icart i1;
        Ireport r1;

        public CustomerController(Ilaptop l2,Imobile m2,Iclothes c2,Idesktop d2, IfootWear f2,Icart i2,Ireport r2)
        {
            l1 = l2;
            m1 = m2;
            c1 = c2;
            d1 = d2;
            f1 = f2;
            i1 = i2;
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
        public ActionResult delivery()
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
            // removeList deletes every cart row before the user is sent to the home page.
            i1.removeList();
            return RedirectToAction("Index", "Home");
        }
        public ActionResult register()
        {
            return View();
        }

        public ActionResult clothes()
        {
            return View(c1.getList());
        }

        public ActionResult desktop()
        {
            return View(d1.getList());
        }

        public ActionResult footWear()
        {
            return View(f1.getList());
        }

        public ActionResult laptop()
        {
            return View(l1.getList());
        }

        public ActionResult mobile()
        {
            return View(m1.getList());
        }

        public ActionResult ViewCart()
        {
            return View(i1.getList());
        }

        public ActionResult CheckOut()
        {
            // Checked before the cart is read, so an anonymous visitor never reaches the report
            // step below.
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            List<cart> l = i1.getList();
            // The total is nullable so that a null price can be added, but lifted addition turns
            // the total null once any item has no price. Example: 100, null and 50 give null, not
            // 150.
            int? Bill = 0;
            foreach (cart i in l)
            {
                Bill = Bill + i.price;
            }
            ViewBag.bill = Bill;
            // An empty cart shows a zero bill and writes no report.
            if (l.Count > 0)
            {
                report r = new report();
                r.bill = Bill;
                r.userName = Session["name"].ToString();
                // The date is stored as text in the server's current culture format.
                r.date = DateTime.Now.ToString();
                r1.addReport(r);
                // The cart is cleared only after the report is added, and l was read before that,
                // so the view still lists what was bought.
                i1.removeList();
            }
            return View(l);
        }

        public ActionResult AddClothesToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            // The session name becomes the cart row's user field.
            String name = Session["name"].ToString();
            i1.addClothesToCart(name, id);

            return RedirectToAction("ViewCart");
        }

        public ActionResult AddDesktopToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            String name = Session["name"].ToString();
            i1.addDesktopToCart(name, id);
            return RedirectToAction("ViewCart");
        }

        public ActionResult AddLaptopToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            String name = Session["name"].ToString();
            i1.addLaptopToCart(name, id);

            return RedirectToAction("ViewCart");
        }

        public ActionResult AddFootWearToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            String name = Session["name"].ToString();
            i1.addFootWearToCart(name, id);

            return RedirectToAction("ViewCart");
        }

        public ActionResult AddMobileToCart(int id)
        {
            if (Session["name"] == null)
                return RedirectToAction("login", "Home");
            String name = Session["name"].ToString();
            i1.addMobileToCart(name, id);

            return RedirectToAction("ViewCart");
        }

        public JsonResult SearchThings(int id, int min, int max)
        {
            // id picks the catalogue: 1 mobiles, 2 desktops, 3 laptops, 4 footwear, 5 clothes; any
            // other value returns JSON null. min and max are passed on as they are. For clothes
            // both bounds are inclusive, so min 100 and max 500 match prices of 100 and 500.
            if (id == 1)
            {
                // AllowGet lets the result be fetched with a GET request, which MVC refuses for
                // JsonResult by default.
                return Json(m1.getRangeList(min,max),JsonRequestBehavior.AllowGet);
            }
            else if (id == 2)
            {
                return Json(d1.getRangeList(min, max),JsonRequestBehavior.AllowGet);
            }
            else if (id == 3)
            {
                return Json(l1.getRangeList(min, max),JsonRequestBehavior.AllowGet);
            }
            else if (id == 4)
            {
                return Json(f1.getRangeList(min, max) , JsonRequestBehavior.AllowGet);
            }
            else if(id == 5)
            {
                return Json(c1.getRangeList(min, max) , JsonRequestBehavior.AllowGet);
            }
            else
                return Json(null, JsonRequestBehavior.AllowGet);
        }

        public ActionResult search()
        {
            return View();
        }





    }
}
