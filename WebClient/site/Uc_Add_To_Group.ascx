<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.Uc_Add_To_Group" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlMain" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Add to group" CssClass="title" />
            <asp:Label ID="lblError" runat="server" CssClass="error" /><br />
            <asp:Label ID="lblSelectGroup" runat="server" Text="Group" />
            <asp:TextBox ID="tbGroup" runat="server" Width="250" />
            <asp:Button ID="btnbrowseGroup" runat="server" Text="Browse" /><br />
            <asp:Label ID="lblObjsDesc" runat="server" Text="Objects" />
            <asp:GridView ID="gvComputers" runat="server" CssClass="grid" />
            <asp:Button ID="btnOK" runat="server" Text="OK" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlMain"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
