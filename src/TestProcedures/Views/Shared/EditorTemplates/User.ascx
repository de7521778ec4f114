<%@ Control Inherits="System.Web.Mvc.ViewUserControl" %>
<%= Html.DropDownList("", new System.Web.Mvc.SelectList((System.Collections.IEnumerable)ViewData["users"], "ID", "Name", Model), "") %>
