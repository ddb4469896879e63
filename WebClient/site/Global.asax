<%@ Application Inherits="WebClient.Global" Language="C#" %>
