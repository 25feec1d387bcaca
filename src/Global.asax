<%@ Application Inherits="HGrid_Updating.MvcApplication" Language="C#" %>
