<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcServiceProperties" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Panel ID="pnlMail" runat="server" CssClass="main">
            <asp:Label ID="lblTitle" runat="server" CssClass="title" /><br />
            <asp:Label ID="lblResult" runat="server" />
            <ajaxToolkit:TabContainer ID="tcProp" runat="server">
                <ajaxToolkit:TabPanel ID="tpGeneral" runat="server" HeaderText="General">
                    <table>
                        <tr><td>Service name</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
                        <tr><td>Display name</td><td><asp:Label ID="lblDiplayName" runat="server" /></td></tr>
                        <tr><td>Description</td><td><asp:Label ID="lblDescription" runat="server" /></td></tr>
                        <tr><td>Path to executable</td><td><asp:Label ID="lblExecutable" runat="server" /></td></tr>
                        <tr><td>Startup type</td><td>
                            <asp:DropDownList ID="ddlTypes" runat="server">
                                <asp:ListItem Value="" Text="" />
                                <asp:ListItem Value="Boot" />
                                <asp:ListItem Value="System" />
                                <asp:ListItem Value="Automatic" />
                                <asp:ListItem Value="Manual" />
                                <asp:ListItem Value="Disabled" />
                            </asp:DropDownList>
                            <asp:CheckBox ID="cbEditStartType" runat="server" Text="Change" /></td></tr>
                        <tr><td>Service status</td><td><asp:Label ID="lblStatus" runat="server" /></td></tr>
                        <tr><td></td><td>
                            <asp:Button ID="btnStart" runat="server" Text="Start" OnClick="btnStart_Click" />
                            <asp:Button ID="btnStop" runat="server" Text="Stop" OnClick="btnStop_Click" />
                            <asp:Button ID="btnPause" runat="server" Text="Pause" OnClick="btnPause_Click" />
                            <asp:Button ID="btnResume" runat="server" Text="Resume" OnClick="btnResume_Click" /></td></tr>
                        <tr><td>Start parameters</td><td><asp:TextBox ID="tbStartPars" runat="server" />
                            <asp:CheckBox ID="cbEditPars" runat="server" Text="Change" /></td></tr>
                    </table>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="tpOthers" runat="server" HeaderText="Log On and Dependencies">
                    <asp:Label ID="Label7" runat="server" Text="Log on as" />
                    <asp:CheckBox ID="cbEditLogon" runat="server" Text="Change" /><br />
                    <asp:RadioButton ID="rbSystem" runat="server" GroupName="logon" Text="Local System account" /><br />
                    <asp:RadioButton ID="rbAcc" runat="server" GroupName="logon" Text="This account" />
                    <asp:TextBox ID="tbServiceAcc" runat="server" />
                    <table>
                        <tr><td>Password</td><td><asp:TextBox ID="tbPwd" runat="server" TextMode="Password" /></td></tr>
                        <tr><td>Confirm password</td><td><asp:TextBox ID="tbConfirmPwd" runat="server" TextMode="Password" /></td></tr>
                    </table>
                    <asp:Label ID="Label8" runat="server" Text="Dependencies" />
                    <table>
                        <tr><td>This service depends on</td><td>Services that depend on this one</td></tr>
                        <tr><td><asp:ListBox ID="lbDepends" runat="server" Rows="6" Width="220" /></td>
                            <td><asp:ListBox ID="lbRelates" runat="server" Rows="6" Width="220" /></td></tr>
                    </table>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClientClick="closeWindow(); return false;" />
            <asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" />
        </asp:Panel>
    </ContentTemplate>
</asp:UpdatePanel>
