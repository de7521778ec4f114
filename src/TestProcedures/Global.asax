<%@ Application Inherits="TestProcedures.MvcApplication" %>
