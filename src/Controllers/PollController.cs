/*
 * Runs the poll lifecycle. An admin stages questions with optional pictures, saves them together
 * with an end date, and edits or deletes them; voters check in by birth date before answering.
 * Staged questions and uploads sit in static lists, so every request shares them until Save writes
 * them out and clears both. Voter entry, listings and answers go through the class's own
 * RecordsEntities1 context, while deletion goes through the injected IPollRepositry. A session
 * value set by HomeController gates the admin actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;
using System.Data.Entity;
using e_pollingApp.Models;

namespace e_pollingApp.Controllers
{
    
    public class PollController : Controller
    {
       
        /// <summary>
        /// These lists are static, so they outlive the controller instance, which is created per
        /// request. add appends a poll every time and a file only when it is a picture; Save drains
        /// both.
        /// </summary>
        static List<poll> polList = new List<poll>();
        static List<HttpPostedFileBase> files = new List<HttpPostedFileBase>();
        IPollRepositry repo;
        RecordsEntities1 re = new RecordsEntities1();
        public PollController(IPollRepositry obj)
        {
            repo = obj;
        }
 
        public ActionResult Index()
        {
          
            return View();
        }

        protected override void OnActionExecuting(ActionExecutingContext c)
        {
            // Only these four action names require a logged-in admin. Assigning c.Result makes MVC
            // return that redirect instead of running the action.
            if (Session["uname"] == null && new[] { "add", "Save", "deletePoll", "edit" }.Contains(c.ActionDescriptor.ActionName))
                c.Result = RedirectToAction("admin_login", "Home");
        }

        static bool isPicture(string name)
        {
            // The check uses the lowercased extension alone, so "Photo.JPG" passes and a name with
            // no extension fails.
            return new[] { ".png", ".jpg", ".jpeg", ".gif" }.Contains(Path.GetExtension(name).ToLower());
        }


      
        public ActionResult addPoll()
        {
         
            return View(polList);
        }
       
        public ActionResult Save()
        {
            foreach(poll p in polList)
            {
                re.poll.Add(p);
            }
            foreach(HttpPostedFileBase x in files)
            {
                // Files are written under ~/Files/ by bare file name, so an upload that shares a
                // name with an earlier one replaces it on disk.
                x.SaveAs(Server.MapPath("~/Files/"+Path.GetFileName(x.FileName)));
            }
            re.SaveChanges();
            polList.Clear();
            files.Clear();
            // Each Save adds a DateInfo row starting today. validateVoter reads the last such row
            // to decide whether voting is open.
            DateInfo d = new DateInfo();
            d.startDate = DateTime.Today;
            // Convert.ToDateTime turns a missing "date" field into DateTime.MinValue.
            d.endDate = Convert.ToDateTime(Request["date"]);
            re.DateInfo.Add(d);
            re.SaveChanges();
              return View("allPolls",re.poll.ToList());
        }
        [HttpPost]
        public ActionResult add()
      {
          string filename = "";
          poll p = new poll();
            
            string pole = Request["poll"];
            if (Request.Files != null && isPicture(Request.Files[0].FileName))
            {

                HttpPostedFileBase h = Request.Files[0];
                files.Add(h);
                filename = Path.GetFileName(h.FileName);
            }
            // Without a picture, filename stays empty and Pimg becomes just "/Files/".
            p.Pimg = "/Files/" + filename;
            p.poll1 = pole;
            polList.Add(p);
            return RedirectToAction("addPoll", "Poll",polList);

        }
        public ActionResult deletePoll(int id)
        {
           repo.deletePoll(id);
            return View("allPolls", re.poll.ToList());

        }
            public ActionResult startPolling()
        {
          
            return View();
        }

        public ActionResult validateVoter(Voters v)
        {
            string da = Request["Age"];
            
            // DateTime.Parse throws if Age is missing or is not a date.
            DateTime d = DateTime.Parse(da);

            DateTime todayDate = DateTime.Now;
            DateTime newd = d.AddYears(18);
            // The voting window comes from the last DateInfo row: voting is open while now is not
            // after its endDate. With no rows, the lifted comparison against null is false, so the
            // poll is reported as unavailable.
            List<DateInfo> dt = re.DateInfo.ToList();


          
            // Adding 18 years to the birth date gives the date of majority. When that date is
            // today or later, the voter is turned away, so someone turning 18 today is still
            // rejected and can enter tomorrow.
            if (newd.Date >= todayDate.Date)
                {
                    
                    TempData["message"] = "You are not authorized........ under 18";
                return RedirectToAction("vote", "Home");
            }
           else if(todayDate<= dt.LastOrDefault()?.endDate)   
            {
                try

                {
                    re.Voters.Add(v);
                    re.SaveChanges();
                    return View("startPolling", re.poll.ToList());
                }
                catch (Exception ex)
                {

                    // If the database rejects the voter row as a duplicate, the voter is told they
                    // have already voted; any other failure still shows the ballot.
                    if (ex.GetBaseException().Message.Contains("UNIQUE constraint failed"))
                    {
                        TempData["message1"] = "You have already voted";
                        return RedirectToAction("vote", "Home");
                    }
                    else
                        return View("startPolling", re.poll.ToList());
                }
            }
            else
            {
                TempData["message2"] = "poll is not available";
                return RedirectToAction("result", "Home");
            }
            }

        [HttpPost]
        public ActionResult edit(poll p)

        {
            string filename = "";
            if (Request.Files != null && isPicture(Request.Files[0].FileName))
            {

                HttpPostedFileBase h = Request.Files[0];
                filename = Path.GetFileName(h.FileName);
                h.SaveAs(Server.MapPath("~/Files/" + filename));
                p.Pimg = "/Files/" + filename;
            }
            // Marking the whole entity Modified writes every column from the posted values. Pimg
            // therefore keeps whatever the form sent unless a new picture replaced it.
            re.Entry<poll>(p).State = EntityState.Modified;
            re.SaveChanges();
            return View("allPolls",re.poll.ToList());
        }


        public ActionResult editPoll(int id)
        {
            // First throws when no poll has this id.
            poll p =  re.poll.Where(po=>po.Id==id).First();
            return View(p);
        }

       
        public ActionResult allPolls()
        {
            return View(re.poll.ToList());
        }
        public ActionResult resultOfPoll(FormCollection p)
        {
          
            // Form keys are read in order. Every key but the last is a poll Id whose value "yes"
            // records true and anything else false; the last key holds the comment. For keys 3, 7
            // and comment with values yes, no and some text, it stores (3, true), (7, false) and a
            // comment row with PID 1.
            string[] s = p.AllKeys;
            List<Result> results = new List<Result>();
            foreach(string k in s)
            {
                if(k==s.Last())
               
                {
                    break;
                }
                Result answer = new Result();
                if (Request[k] == "yes")
                {
                    answer.option = true;
                    // Convert.ToInt32 throws for a key that is not a number.
                    answer.PID = Convert.ToInt32(k);
                    results.Add(answer);
                   
                }
                else
                {
                    answer.option = false;
                    answer.PID = Convert.ToInt32(k);
                    results.Add(answer);

                }

            }
            string comment = Request[s.Last()];
            Result remark = new Result();
            remark.comment = comment;
            // The comment row gets the fixed PID 1 and no option.
            remark.PID = 1;
            results.Add(remark);
            foreach(Result res in results)
            {
                re.Result.Add(res);
                // Saving inside the loop commits each row separately, so a failure midway leaves
                // the earlier rows stored.
                re.SaveChanges();
            }

            return RedirectToAction("result","Home");



        }

      

    }
}
