<%@ Application Inherits="e_pollingApp.MvcApplication" %>
