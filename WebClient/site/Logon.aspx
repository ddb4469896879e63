<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.Logon" %>
<!DOCTYPE html>
<html>
<head>
    <title>Log on - AD Network Manager</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link href="styles/blue.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
    <div class="logon">
        <h2>Log on</h2>
        <table>
            <tr id="rowScope" runat="server">
                <td runat="server">Scope</td>
                <td runat="server"><asp:DropDownList ID="ddlScopes" runat="server" /></td>
            </tr>
            <tr>
                <td>User name</td>
                <td><asp:TextBox ID="tbUser" runat="server" /></td>
            </tr>
            <tr>
                <td>Password</td>
                <td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="btnLogin" runat="server" Text="Log on" OnClick="btnLogin_Click" /></td>
            </tr>
            <tr id="rowDefault" runat="server">
                <td runat="server" colspan="2">No scope is configured yet: log on with the default account (admin) to add one.</td>
            </tr>
        </table>
        <asp:Label ID="lblResult" runat="server" CssClass="result-false" />
    </div>
    </form>
</body>
</html>
