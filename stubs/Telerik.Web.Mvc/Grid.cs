// Stand-in for the parts of the Telerik grid that TestController uses; no registry serves it.
using System.Collections;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    // The rows a grid shows
    public class GridModel
    {
        public GridModel(IEnumerable data)
        {
            Data = data;
        }

        public IEnumerable Data { get; set; }
    }

    // Answers an Ajax request for a view of a GridModel with that model as JSON
    public class GridActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var view = filterContext.Result as ViewResultBase;
            if (view != null && view.Model is GridModel && filterContext.HttpContext.Request.IsAjaxRequest())
                filterContext.Result = new JsonResult { Data = view.Model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
