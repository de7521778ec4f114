/*
 * Serves a Telerik grid of Test rows and handles creating, saving and deleting them through
 * TestRepository. Any exception in Create, Save or Delete goes to Failed, which re-renders the
 * Index view with the error and a fresh list. The user list for the User pick is put in ViewData
 * when the controller is built, before any action runs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TestProcedures.Models;
using Telerik.Web.Mvc;

namespace TestProcedures.Controllers
{
    public class TestController : Controller
    {
        private TestRepository repo;
        private SecurityUserRepository userRepo;

        public TestController()
        {
            this.repo = new TestRepository();
            this.userRepo = new SecurityUserRepository();
            // GetAll runs its query as the LINQ source is evaluated, so each new controller reads
            // every user from the database.
            PopulateUsers();
        }
        
        // GET: /Test/

        [GridActionAttribute]
        public ActionResult Index()
        {
            var model = repo.GetAll();
            return View(new GridModel(model));
        }

        // POST: /Test/Create

        [HttpPost, GridAction]
        public ActionResult Create(FormCollection collection)
        {
            try
            {
                Test model = new Test();
                // The User form field carries the chosen user's ID. A missing or non-numeric value
                // makes int.Parse throw, which ends in Failed.
                model.CreatedBy = int.Parse(collection["User"]);
                model.Description = collection["Description"];
                model.Name = collection["Name"];

                repo.Insert(model);

                var data = repo.GetAll();
                return View(new GridModel(data));
            }
            catch (Exception e)
            {
                return Failed(e);
            }
        }

        // POST: /Test/Save

        [HttpPost]
        public ActionResult Save(Test testModel, FormCollection collection)
        {
            try
            {
                testModel.CreatedBy = int.Parse(collection["User"]);
                // Update writes only Name, Description and CreatedBy, by ID, so a CreatedOn posted
                // in the form is not saved.
                repo.Update(testModel);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                return Failed(e);
            }
        }

        // POST: /Test/Delete/5

        [HttpPost]
        public ActionResult Delete(int id, FormCollection collection)
        {
            try
            {
                repo.Delete(id);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                return Failed(e);
            }
        }

        private ActionResult Failed(Exception e)
        {
            // Clearing first drops model-binding errors, so the view shows only this message,
            // under the empty key as a model-level error.
            ModelState.Clear();
            ModelState.AddModelError("", e.Message);
            return View("Index", new GridModel(repo.GetAll()));
        }

        private void PopulateUsers()
        {
            var list = from users in this.userRepo.GetAll()
                       select new { ID = users.ID, Name = users.Name };

            ViewData["users"] = list.OrderBy(e => e.Name);
        }
    }
}
