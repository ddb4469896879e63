<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.Windows_Service_Properties" %>
<%@ Register Src="UcServiceProperties.ascx" TagPrefix="uc" TagName="ServiceProperties" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Service Properties</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link id="refStyleLink" runat="server" href="styles/{0}.css" rel="stylesheet" type="text/css" />
    <script src="scripts/site.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
    <uc:ServiceProperties ID="ucServiceProperties" runat="server" />
    </form>
</body>
</html>
