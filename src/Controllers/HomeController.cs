/*
 * Serves the site's public pages and the admin sign-in. The injected IHomeRepositry stores contact
 * messages and checks admin credentials. A successful check puts the name in Session["uname"],
 * which admin here and PollController's filter test before allowing admin pages; logout clears it.
 * The result page reads polls and results straight from the class's own RecordsEntities1 context.
 */
using System.Web;
using System.Web.Mvc;
using e_pollingApp.Models;

namespace e_pollingApp.Controllers
{
    public class HomeController : Controller
    {
        IHomeRepositry repo;
        RecordsEntities1 re = new RecordsEntities1();
        public HomeController(IHomeRepositry obj)
        {
            repo = obj;
        }
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult vote()
        {
            Voters vt = new Voters();
          
             return View(vt);
        }
        public ActionResult aboutUs()
        {
            return View();
        }
        /// <summary>
        /// One action serves both the form and its submission: the model binder fills c on either
        /// request, but only a POST stores it.
        /// </summary>
        public ActionResult contact(ContactUS c)
        {
            if (Request.HttpMethod == "POST")
                repo.contact(c);
            return View();
        }
        public ActionResult result()
        {
            
                // The view receives a dynamic object whose Polls and Res members are the unqueried
                // sets, so the database is read only when the view enumerates them.
                dynamic setpolllist = new System.Dynamic.ExpandoObject();
               setpolllist.Polls = re.poll;
                 setpolllist.Res = re.Result;
                return View(setpolllist);
               
           
        }
        public ActionResult admin()
        {
            if (Session["uname"] == null)
                return RedirectToAction("admin_login", "Home");
            return View();
        }
        public ActionResult admin_login()
        {
            return View();
        }

        

    

        public ActionResult validateAdmin()
        {
            string un = Request["Name"];
          string pass=Request["Password"];
            string cp = Request["Confirm_password"];
            // The three form fields must all match one admin row; otherwise the user is sent back
            // to the login page.
            if(repo.validAdmin(un, pass, cp))
            {
                Session["uname"] = un;
                return RedirectToAction("admin", "Home");
            }
            else
            {
                return RedirectToAction("admin_login", "Home");
            }
         }

     
        public ActionResult logout()
        {
            // Removing every session value drops uname, so admin pages redirect to login again.
            // The Index view is rendered directly rather than through a redirect.
            Session.Clear();
            return View("Index");
        }
    }
}
