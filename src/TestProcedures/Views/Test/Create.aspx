<%@ Page Inherits="System.Web.Mvc.ViewPage" %><% Html.RenderPartial("Index"); %>
