<%@ Application Inherits="eadp1.MvcApplication" Language="C#" %>
