<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.AdminAccountSettings" %>
<%@ Register Src="UcObjectSelector.ascx" TagPrefix="uc" TagName="ObjectSelector" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Administrators of the scope</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link id="refStyleLink" runat="server" href="styles/{0}.css" rel="stylesheet" type="text/css" />
    <script src="scripts/site.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
    <div class="main">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="lblHeader" runat="server" Text="Administrators of the scope" CssClass="section" />
            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
            <asp:Button ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" />
            <asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
            <input type="button" value="Close" onclick="if (parent !== window) parent.__doPostBack('', 'ModalDialogPostBack'); closeWindow();" />
            <%-- Column 0 selects the row; cells 1-4 are Admin, AdminGuid, Features and AdminFeatures. --%>
            <asp:GridView ID="gvAccounts" runat="server" CssClass="grid">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><asp:CheckBox ID="cbRow" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
            <asp:Panel ID="pnlAddEdit" runat="server" CssClass="popup">
                <asp:Label ID="lblTitle" runat="server" Text="Administrator" CssClass="title" />
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:TextBox ID="tbAdmin" runat="server" ReadOnly="true" Width="250" />
                        <asp:Button ID="btnPickAdmin" runat="server" Text="Browse" OnClick="btnPickAdmin_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <table>
                    <tr>
                        <td>Features<br /><asp:CheckBoxList ID="cblFeatures" runat="server">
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
                        </asp:CheckBoxList></td>
                        <td>Admin features<br /><asp:CheckBoxList ID="cblAdminFeatures" runat="server">
                            <asp:ListItem Value="ManageScopes" Text="Manage Scopes" />
                            <asp:ListItem Value="SearchSettings" Text="Search Settings" />
                            <asp:ListItem Value="MailConfiguration" Text="Mail Configuration" />
                            <asp:ListItem Value="DisplaySettings" Text="Display Settings" />
                            <asp:ListItem Value="Registration" Text="Registration" />
                        </asp:CheckBoxList></td>
                    </tr>
                </table>
                <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="mpeAddEdit" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlAddEdit"
                OkControlID="btnOK" CancelControlID="btnCancel" />
            <asp:HiddenField ID="hfScope" runat="server" />
            <asp:HiddenField ID="hfAction" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    </div>
    <uc:ObjectSelector ID="ucObjSelector" runat="server" OnUc_Click="ucObjSelector_Uc_Click" />
    </form>
</body>
</html>
