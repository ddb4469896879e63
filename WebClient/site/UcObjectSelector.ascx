<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcObjectSelector" %>
<%@ Register Src="UcScopeSelector.ascx" TagPrefix="uc" TagName="ScopeSelector" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlMail" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Select objects" CssClass="title" />
            <table>
                <tr>
                    <td>Type</td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                            <ContentTemplate><asp:TextBox ID="tbType" runat="server" ReadOnly="true" /></ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr>
                    <td>Look in</td>
                    <td>
                        <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                            <ContentTemplate>
                                <asp:TextBox ID="tbScope" runat="server" Width="300" />
                                <asp:Button ID="btnBrowse" runat="server" Text="Browse" OnClick="btnBrowse_Click" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
                <tr>
                    <td>Name</td>
                    <td>
                        <asp:TextBox ID="tbKeyWord" runat="server" />
                        <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
                    </td>
                </tr>
            </table>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:Label ID="lblResult" runat="server" />
                    <asp:GridView ID="gvData" runat="server" CssClass="grid">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate><asp:CheckBox ID="cbRow" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:HiddenField ID="hfScope" runat="server" />
            <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlMail"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
<uc:ScopeSelector ID="ucScopeSelector" runat="server" OnUc_Click="ucScopeSelector_Uc_Click" />
