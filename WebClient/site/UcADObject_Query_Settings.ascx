<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcADObject_Query_Settings" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:Label ID="lblSearchQuery" runat="server" Text="Search on these attributes" CssClass="title" />
        <asp:Button ID="BtnAddAttr" runat="server" Text="Add" OnClick="BtnAddAttr_Click" />
        <asp:Button ID="btnRestoreDefQuery" runat="server" Text="Restore defaults" />
        <%-- Cells 0-1 edit and delete the row; cell 2 is the attribute, cell 3 its conditions. --%>
        <asp:GridView ID="gvSearchQueries" runat="server" CssClass="grid" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btnEditQuery" runat="server" Text="Edit" OnClick="btnEditQuery_Click" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btnDeleteQuery" runat="server" Text="Delete" OnClick="btnDeleteQuery_Click" /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="colAttribute" HeaderText="Attribute" />
                <asp:BoundField DataField="colCondition" HeaderText="Condition" />
            </Columns>
        </asp:GridView>
        <asp:CheckBox ID="cbSatisfyQuery" runat="server" Text="Objects must match every attribute" />
        <asp:Label ID="lblSearchResult" runat="server" Text="Show these attributes in the results" CssClass="title" />
        <asp:Label ID="Label1" runat="server" />
        <asp:ListBox ID="lbSearchAttrs" runat="server" Rows="6" Width="250" />
        <asp:Button ID="btnAddAttrRes" runat="server" Text="Add" OnClick="btnAddAttrRes_Click" />
        <asp:Button ID="btnRemoveAttr" runat="server" Text="Remove" OnClick="btnRemoveAttr_Click" />
        <asp:Button ID="btnRestoreDefRes" runat="server" Text="Restore defaults" />
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="Panel1" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Attribute" CssClass="title" />
            <table>
                <tr><td>Attribute</td><td><asp:DropDownList ID="ddlAttrs" runat="server" /></td></tr>
                <tr id="rowCondition" runat="server">
                    <td runat="server">Condition</td>
                    <td runat="server">
                        <asp:CheckBoxList ID="cblConds" runat="server">
                            <asp:ListItem Value="StartsWith" Text="Starts with" />
                            <asp:ListItem Value="Contains" />
                            <asp:ListItem Value="EndsWith" Text="Ends with" />
                            <asp:ListItem Value="Equals" />
                            <asp:ListItem Value="NotContains" Text="Does not contain" />
                        </asp:CheckBoxList>
                    </td>
                </tr>
            </table>
            <asp:Button ID="btnOk" runat="server" Text="OK" OnClick="btnOk_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="Panel1"
            OkControlID="btnOk" CancelControlID="btnCancel" />
        <asp:HiddenField ID="hfEdit" runat="server" />
    </ContentTemplate>
</asp:UpdatePanel>
