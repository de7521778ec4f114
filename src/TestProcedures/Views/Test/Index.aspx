<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="TestProcedures.Models" %>
<h1>Tests</h1>
<table>
<tr><th>Name</th><th>Description</th><th>Created by</th><th>Created on</th></tr>
<% foreach (Test t in ((Telerik.Web.Mvc.GridModel)Model).Data) { %>
<tr><td><%: t.Name %></td><td><%: t.Description %></td><td><%: t.User.Name %></td><td><%: t.CreatedOn %></td></tr>
<% } %>
</table>
