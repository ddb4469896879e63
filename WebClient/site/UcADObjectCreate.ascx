<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcADObjectCreate" %>
<div>
    Mode <asp:DropDownList ID="ddlModes" runat="server">
        <asp:ListItem Text="Create" />
        <asp:ListItem Text="Update" />
    </asp:DropDownList>
    <asp:Button ID="btnAddRecord" runat="server" Text="Add record" />
    <asp:Button ID="btnCreateBulkRecords" runat="server" Text="Create records" />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:Button ID="btnApplyAttrConfig" runat="server" Text="Apply attribute settings" />
    <asp:Button ID="btnAddAttribute" runat="server" Text="Add attribute" />
    <asp:Button ID="btnExport" runat="server" Text="Export" />
    <asp:Button ID="btnReset" runat="server" Text="Reset" />
</div>
<div>
    <asp:Label ID="Label1" runat="server" Text="Target container" />
    <asp:TextBox ID="tbTarget" runat="server" Width="300" />
    <asp:Button ID="btnTarget" runat="server" Text="Browse" />
</div>
<asp:GridView ID="gvRecords" runat="server" CssClass="grid" />
<asp:Button ID="btnCreate" runat="server" Text="Create" />
