<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcScopeSelector" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlMain" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Select a container" CssClass="title" />
            <asp:UpdatePanel ID="upTrig" runat="server">
                <ContentTemplate>
                    <asp:TreeView ID="tvObjs" runat="server" OnTreeNodeExpanded="tvObjs_TreeNodeExpanded" ExpandDepth="0" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:HiddenField ID="hfScope" runat="server" />
            <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlMain"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
