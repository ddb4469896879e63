<%@ Page Title="Mail Configuration" Language="C#" MasterPageFile="~/Config.master" AutoEventWireup="true" Inherits="WebClient.Mail_Configuration" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="Label1" runat="server" Text="Mail Configuration" CssClass="section" />
            <asp:Label ID="lblResult" runat="server" />
            <table>
                <tr><td>SMTP server</td><td><asp:TextBox ID="tbHost" runat="server" Width="250" /></td></tr>
                <tr><td>Port</td><td><asp:TextBox ID="tbPort" runat="server" Width="60" /></td></tr>
                <tr><td>User</td><td><asp:TextBox ID="tbUser" runat="server" Width="250" /></td></tr>
                <tr><td>Password</td><td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" />
                    <asp:CheckBox ID="cbEditPassword" runat="server" Text="Change" /></td></tr>
                <tr><td>Sender</td><td><asp:TextBox ID="tbSender" runat="server" Width="250" /></td></tr>
                <tr><td></td><td><asp:CheckBox ID="cbEnableSSL" runat="server" Text="Use SSL" /></td></tr>
            </table>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            <asp:Button ID="btnTest" runat="server" Text="Send a test mail" OnClick="btnTest_Click" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Working...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
