<%@ Application Inherits="Online.Global_asax" Language="C#" %>
