<%@ Application Inherits="igGridSample.MvcApplication" Language="C#" %>
