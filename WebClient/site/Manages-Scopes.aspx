<%@ Page Title="Manage Scopes" Language="C#" MasterPageFile="~/Config.master" AutoEventWireup="true" Inherits="WebClient.Manages_Scopes" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="Label1" runat="server" Text="Scopes" CssClass="section" />
            <asp:Label ID="lblResult" runat="server" CssClass="result-true" /><br />
            <asp:Button ID="btnAdd" runat="server" Text="Add scope" OnClick="btnAdd_Click" />
            <asp:GridView ID="gvScopes" runat="server" CssClass="grid" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="Domain" HeaderText="Domain" />
                    <asp:BoundField DataField="Scope" HeaderText="Scope" />
                    <asp:BoundField DataField="User" HeaderText="User" />
                    <asp:BoundField DataField="DC" HeaderText="Domain controllers" />
                    <asp:BoundField DataField="Admins" HeaderText="Admins" HtmlEncode="false" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:LinkButton ID="lnkAdmins" runat="server" Text="Admins" CommandArgument='<%# Eval("Scope") %>' OnClick="lnkAdmins_Click"
                                OnClientClick='<%# "fnOpenModal(\"AdminAccountSettings.aspx?scope=" + HttpUtility.UrlEncode((string)Eval("Scope")) + "\"); return false;" %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Button ID="btnStatus" runat="server" Text="Check" CommandArgument='<%# Eval("Scope") %>' OnClick="btnStatus_Click" />
                            <asp:Label ID="lblStatus" runat="server" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="images/edit.svg" AlternateText="Edit" CommandArgument='<%# Eval("Scope") %>' OnClick="imgEdit_Click" />
                            <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="images/delete.svg" AlternateText="Delete" CommandArgument='<%# Eval("Scope") %>' OnClick="imgDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
            <asp:Panel ID="pnlAddEdit" runat="server" CssClass="popup">
                <asp:Label ID="lblTitle" runat="server" Text="Scope" CssClass="title" />
                <table>
                    <tr><td>Domain</td><td><asp:TextBox ID="tbDomain" runat="server" Width="250" /></td></tr>
                    <tr><td>Scope</td><td><asp:TextBox ID="tbScope" runat="server" Width="250" /></td></tr>
                    <tr><td>User name</td><td><asp:TextBox ID="tbUsername" runat="server" Width="250" /></td></tr>
                    <tr><td>Password</td><td><asp:TextBox ID="tbPassword" runat="server" TextMode="Password" />
                        <asp:CheckBox ID="cbEditPwd" runat="server" Text="Change" onclick="enablePassword(this);" />
                        <script type="text/javascript">enablePassword(document.currentScript);</script></td></tr>
                </table>
                <asp:Label ID="Label3" runat="server" Text="Domain controllers" />
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <asp:TextBox ID="tbDC" runat="server" />
                        <asp:Button ID="btnAddDC" runat="server" Text="Add" OnClick="btnAddDC_Click" /><br />
                        <asp:ListBox ID="lbDCs" runat="server" Rows="4" Width="250" />
                        <asp:Button ID="btnUpDC" runat="server" Text="Up" OnClick="btnUpDC_Click" />
                        <asp:Button ID="btnDownDC" runat="server" Text="Down" OnClick="btnDownDC_Click" />
                        <asp:Button ID="btnRemove" runat="server" Text="Remove" OnClick="btnRemove_Click" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="mpeAddEdit" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlAddEdit"
                OkControlID="btnOK" CancelControlID="btnCancel" />
            <asp:HiddenField ID="hfAction" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
