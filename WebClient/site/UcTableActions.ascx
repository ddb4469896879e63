<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcTableActions" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <div class="table-actions">
            <asp:Label ID="Label3" runat="server" Text="Search" />
            <asp:TextBox ID="tbKeyWord" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="btnShoHideCol" runat="server" Text="Columns" OnClick="btnShoHideCol_Click" />
            <asp:Button ID="Button1" runat="server" Text="Export" />
            <asp:Panel ID="DropPanel" runat="server" CssClass="popup">
                <asp:LinkButton ID="lnkCSV" runat="server" Text="CSV" CommandArgument="Csv" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkPDF" runat="server" Text="PDF" CommandArgument="PDF" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkExcel" runat="server" Text="Excel" CommandArgument="Excel" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkHTML" runat="server" Text="HTML" CommandArgument="Html" OnClick="lnkExport_Click" />
            </asp:Panel>
            <ajaxToolkit:DropDownExtender ID="DropDownExtender1" runat="server" TargetControlID="Button1" DropDownControlID="DropPanel" />
            <asp:Button ID="btnPrint" runat="server" Text="Print" OnClick="btnPrint_Click" OnClientClick="window.print();" />
            <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
