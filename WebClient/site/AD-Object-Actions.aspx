<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.AD_Object_Actions" %>
<%@ Register Src="UcObjectSelector.ascx" TagPrefix="uc" TagName="ObjectSelector" %>
<%@ Register Src="UcScopeSelector.ascx" TagPrefix="uc" TagName="ScopeSelector" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Actions on directory objects</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link id="refStyleLink" runat="server" href="styles/{0}.css" rel="stylesheet" type="text/css" />
    <script src="scripts/site.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="pnlMain" runat="server" CssClass="main">
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:Label ID="lblTitle" runat="server" Text="Actions" CssClass="title" />
                        <table id="tabActions" runat="server">
                            <tr runat="server"><td runat="server" colspan="2"><asp:Label ID="lblError" runat="server" CssClass="error" /></td></tr>
                            <tr id="rowSelect" runat="server">
                                <td runat="server"><asp:Label ID="Label2" runat="server" Text="Action" /></td>
                                <td runat="server">
                                    <asp:DropDownList ID="ddlActions" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlActions_SelectedIndexChanged">
                                        <asp:ListItem Value="Join" Text="Add to group" />
                                        <asp:ListItem Value="Unjoin" Text="Remove from group" />
                                        <asp:ListItem Value="Move" Text="Move" />
                                        <asp:ListItem Value="Enable" Text="Enable account" />
                                        <asp:ListItem Value="Disable" Text="Disable account" />
                                    </asp:DropDownList>
                                </td>
                            </tr>
                            <tr id="rowMove" runat="server">
                                <td runat="server"><asp:Label ID="Label1" runat="server" Text="Move to" /></td>
                                <td runat="server">
                                    <asp:TextBox ID="tbScopeDest" runat="server" Width="300" ReadOnly="true" />
                                    <asp:Button ID="btnBrowseDestScope" runat="server" Text="Browse" OnClick="btnBrowseDestScope_Click" />
                                </td>
                            </tr>
                            <tr id="rowJoin" runat="server">
                                <td runat="server"><asp:Label ID="lblSelectGroup" runat="server" Text="Group" /></td>
                                <td runat="server">
                                    <asp:TextBox ID="tbGroup" runat="server" Width="300" ReadOnly="true" />
                                    <asp:Button ID="btnbrowseGroup" runat="server" Text="Browse" OnClick="btnbrowseGroup_Click" />
                                </td>
                            </tr>
                            <tr id="rowObjs" runat="server">
                                <td runat="server"><asp:Label ID="lblObjsDesc" runat="server" Text="Objects" /></td>
                                <td runat="server"><asp:Button ID="btnAddObjs" runat="server" Text="Add" OnClick="btnAddObjs_Click" /></td>
                            </tr>
                        </table>
                        <%-- Cell 1 is the distinguished name; column 2 the result, shown after the action. --%>
                        <asp:GridView ID="gvComputers" runat="server" CssClass="grid" AutoGenerateColumns="false">
                            <Columns>
                                <asp:TemplateField><ItemTemplate>&bull;</ItemTemplate></asp:TemplateField>
                                <asp:BoundField DataField="dn" HeaderText="Object" />
                                <asp:BoundField DataField="result" HeaderText="Result" Visible="false" />
                            </Columns>
                        </asp:GridView>
                        <asp:Button ID="btnAction" runat="server" Text="Apply" OnClick="btnAction_Click" />
                        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" Visible="false" />
                        <input type="button" value="Close" onclick="closeWindow();" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <uc:ObjectSelector ID="ucAddObjSel" runat="server" OnUc_Click="ucAddObjSel_Uc_Click" />
    <uc:ObjectSelector ID="ucObjSelector" runat="server" OnUc_Click="ucObjSelector_Uc_Click" />
    <uc:ScopeSelector ID="ucScopeSelector" runat="server" OnUc_Click="ucScopeSelector_Uc_Click" />
    </form>
</body>
</html>
