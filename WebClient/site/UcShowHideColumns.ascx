<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcShowHideColumns" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server">
    <ContentTemplate>
        <asp:LinkButton ID="LinkButton1" runat="server" Style="display: none" />
        <asp:Panel ID="pnlMain" runat="server" CssClass="popup">
            <asp:Label ID="lblTitle" runat="server" Text="Show or hide columns" CssClass="title" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                <ContentTemplate>
                    <asp:HiddenField ID="hfFeature" runat="server" />
                    <table>
                        <tr>
                            <td>Available columns<br /><asp:ListBox ID="lbAll" runat="server" SelectionMode="Multiple" Rows="10" Width="180" /></td>
                            <td>
                                <asp:Button ID="btnRight" runat="server" Text="&gt;" OnClick="btnRight_Click" /><br />
                                <asp:Button ID="btnLeft" runat="server" Text="&lt;" OnClick="btnLeft_Click" />
                            </td>
                            <td>
                                <asp:UpdatePanel ID="upTrig" runat="server">
                                    <ContentTemplate>
                                        Shown columns<br /><asp:ListBox ID="lbSelected" runat="server" SelectionMode="Multiple" Rows="10" Width="180" />
                                    </ContentTemplate>
                                </asp:UpdatePanel>
                            </td>
                            <td>
                                <asp:Button ID="btnUp" runat="server" Text="Up" OnClick="btnUp_Click" /><br />
                                <asp:Button ID="btnDown" runat="server" Text="Down" OnClick="btnDown_Click" />
                            </td>
                        </tr>
                    </table>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Button ID="btnOK" runat="server" Text="OK" OnClick="btnOK_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="mpePopup" runat="server" TargetControlID="LinkButton1" PopupControlID="pnlMain"
            OkControlID="btnOK" CancelControlID="btnCancel" />
    </ContentTemplate>
</asp:UpdatePanel>
