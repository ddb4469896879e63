<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcConnectComputer" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlMain" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Connect to a computer" CssClass="title" />
            <asp:UpdatePanel ID="upTrig" runat="server">
                <ContentTemplate>
                    Computer <asp:TextBox ID="tbComputer" runat="server" Width="250" />
                    <asp:Button ID="btnSelectComp" runat="server" Text="Browse" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <table>
                <tr><td>User name</td><td><asp:TextBox ID="tbUser" runat="server" /></td></tr>
                <tr><td>Password</td><td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></td></tr>
            </table>
            <asp:Button ID="btnOK" runat="server" Text="OK" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlMain"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
