/*
 * Handles sign-in, sign-up and a user-name lookup for the public pages, through the Ilogin service
 * supplied by Ninject. A successful customer sign-in stores the name in Session["name"], which
 * CustomerController checks before its cart and checkout actions.
 */
using onlineShoppingStore.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace onlineShoppingStore.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Home/
        Ilogin i;

        public HomeController(Ilogin u)
        {
            i = u;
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
            return View();
        }
        public ActionResult register()
        {
            return View();
        }


        /// <summary>
        /// The anti-forgery token posted with the form must match, otherwise MVC rejects the
        /// request before this method runs.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult validateLogin(login u)
        {
            
                
                if (ModelState.IsValid)
                {
                    if (i.isExist(u))
                    {
                        // The name must equal Admin exactly, case included, and the admin is sent
                        // to the admin area without a session name being set.
                        if (u.user == "Admin")
                        {
                            return RedirectToAction("Index", "admin");
                        }
                        Session["name"] = u.user;
                        return RedirectToAction("Index", "customer");

                    }
                }
            // Invalid input and an unknown user both land back on the login page.
            return RedirectToAction("login", "Home");
                
            
        }

        
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult signup(login u)
        {
            if (ModelState.IsValid)
            {
                // Sign-up only saves the user and returns home; it does not sign the new user in.
                i.save(u);
                return RedirectToAction("Index", "Home");
            }
                 
            return RedirectToAction("register", "Home");
           
        }

        public JsonResult CheckUserName(string user)
        {
            // Returns the bool from checkUserName as JSON, which can be read over GET.
            if (i.checkUserName(user))
            {
                return Json(true,JsonRequestBehavior.AllowGet);
            }
            return Json(false,JsonRequestBehavior.AllowGet);
        }
	}
}
