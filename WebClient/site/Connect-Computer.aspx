<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.Connect_Computer" %>
<%@ Register Src="UcObjectSelector.ascx" TagPrefix="uc" TagName="ObjectSelector" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Connect to a computer</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link id="refStyleLink" runat="server" href="styles/{0}.css" rel="stylesheet" type="text/css" />
    <script src="scripts/site.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
    <asp:Panel ID="pnlMain" runat="server" CssClass="main">
        <asp:Label ID="lblTitle" runat="server" Text="Connect to a computer" CssClass="title" /><br />
        <asp:Label ID="lblResult" runat="server" CssClass="error" />
        <table>
            <tr>
                <td>Computer</td>
                <td>
                    <asp:UpdatePanel ID="upTrig" runat="server">
                        <ContentTemplate>
                            <asp:TextBox ID="tbComputer" runat="server" Width="250" />
                            <asp:Button ID="btnSelectComp" runat="server" Text="Browse" OnClick="btnSelectComp_Click" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </td>
            </tr>
            <tr>
                <td>Feature</td>
                <td>
                    <asp:DropDownList ID="ddlFeatures" runat="server">
                        <asp:ListItem Value="Properties" Text="Properties" />
                        <asp:ListItem Value="Services" Text="Services" />
                        <asp:ListItem Value="Processes" Text="Processes" />
                        <asp:ListItem Value="Programs" Text="Installed Programs" />
                        <asp:ListItem Value="Devices" Text="Devices" />
                        <asp:ListItem Value="UserRights" Text="User Rights" />
                        <asp:ListItem Value="SystemInfo" Text="System Information" />
                        <asp:ListItem Value="DiskSpace" Text="Disk Space" />
                        <asp:ListItem Value="Share" Text="Shares" />
                        <asp:ListItem Value="Sessions" Text="Sessions" />
                        <asp:ListItem Value="Environment" Text="Environment" />
                    </asp:DropDownList>
                </td>
            </tr>
            <tr><td>User name</td><td><asp:TextBox ID="tbUser" runat="server" /></td></tr>
            <tr><td>Password</td><td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></td></tr>
        </table>
        <asp:HiddenField ID="hfVal" runat="server" />
        <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClientClick="closeWindow(); return false;" />
    </asp:Panel>
    <uc:ObjectSelector ID="ucObjSelector" runat="server" OnUc_Click="ucObjSelector_Uc_Click" />
    <%-- Once OK has filled hfVal, the page that opened this dialog goes to the computer's properties. --%>
    <script type="text/javascript">
        var target = document.getElementById('<%= hfVal.ClientID %>').value;
        if (target) {
            if (window.parent && window.parent !== window && window.parent.__doPostBack)
                window.parent.__doPostBack('modalpostback', 'Computer-Properties.aspx' + target);
            else
                window.location = 'Computer-Properties.aspx' + target;
        }
    </script>
    </form>
</body>
</html>
