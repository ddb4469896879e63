<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.ucSchedule_Actions" %>
<%@ Register Src="UcObjectSelector.ascx" TagPrefix="uc" TagName="ObjectSelector" %>
<asp:Button ID="btnAdd" runat="server" Text="Add action" OnClick="btnAdd_Click" />
<asp:UpdatePanel ID="UpdatePanel3" runat="server">
    <ContentTemplate>
        <%-- Cells 2-6: computers, features, run as, password, computer GUIDs. --%>
        <asp:GridView ID="gvActions" runat="server" CssClass="grid" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:ImageButton ID="imgEdit" runat="server" ImageUrl="images/edit.svg" AlternateText="Edit" OnClick="imgEdit_Click" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:ImageButton ID="imgDelete" runat="server" ImageUrl="images/delete.svg" AlternateText="Delete" OnClick="imgDelete_Click" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="computers" HeaderText="Computers" />
                <asp:BoundField DataField="features" HeaderText="Features" />
                <asp:BoundField DataField="runas" HeaderText="Run as" />
                <asp:BoundField DataField="pwd" HeaderText="Password" Visible="false" />
                <asp:BoundField DataField="comguids" HeaderText="GUIDs" Visible="false" />
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlPopup" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Action" CssClass="title" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    Computers <asp:TextBox ID="tbComps" runat="server" Width="250" />
                    <asp:Button ID="btnBrowse" runat="server" Text="Browse" OnClick="btnBrowse_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:CheckBoxList ID="cblFeatures" runat="server" RepeatColumns="2">
                        <asp:ListItem Value="Properties" Text="Properties" />
                        <asp:ListItem Value="Services" Text="Services" />
                        <asp:ListItem Value="Processes" Text="Processes" />
                        <asp:ListItem Value="Programs" Text="Installed Programs" />
                        <asp:ListItem Value="SystemInfo" Text="System Information" />
                        <asp:ListItem Value="Devices" Text="Devices" />
                        <asp:ListItem Value="UserRights" Text="User Rights" />
                        <asp:ListItem Value="DiskSpace" Text="Disk Space" />
                        <asp:ListItem Value="Share" Text="Shares" />
                        <asp:ListItem Value="Environment" Text="Environment" />
                        <asp:ListItem Value="Sessions" Text="Sessions" />
            </asp:CheckBoxList>
            <asp:CheckBox ID="cbUse" runat="server" Text="Connect as" />
            <table>
                <tr><td>User name</td><td><asp:TextBox ID="tbUser" runat="server" /></td></tr>
                <tr><td>Password</td><td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" /></td></tr>
            </table>
            <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlPopup"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
<uc:ObjectSelector ID="ucSelectObjects" runat="server" OnUc_Click="ucSelectObjects_Uc_Click" />
