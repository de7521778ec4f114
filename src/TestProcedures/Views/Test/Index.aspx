<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<%= Html.ValidationSummary() %>
<form method="post" action="<%= Url.Action("Create") %>">
<input name="Name" /> <input name="Description" /> <%= Html.Editor("User", "User") %> <input type="submit" value="Create" />
</form>
<% foreach (TestProcedures.Models.Test t in ((Telerik.Web.Mvc.GridModel)Model).Data) { ViewData["User"] = t.CreatedBy; %>
<form method="post" action="<%= Url.Action("Save") %>">
<input type="hidden" name="ID" value="<%= t.ID %>" /> <input name="Name" value="<%: t.Name %>" />
<input name="Description" value="<%: t.Description %>" /> <%= Html.Editor("User", "User") %>
by <%: t.User.Name %> on <%: t.CreatedOn %> <input type="submit" value="Save" />
<input type="submit" value="Delete" formaction="<%= Url.Action("Delete", new { id = t.ID }) %>" />
</form>
<% } %>
