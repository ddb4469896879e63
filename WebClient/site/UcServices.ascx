<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcServices" %>
<%@ Register Src="UcTableActions.ascx" TagPrefix="uc" TagName="TableActions" %>
<uc:TableActions ID="ucActions" runat="server" OnSearch="ucActions_Search" OnExport="ucActions_Export" OnPrint="ucActions_Print"
    OnRefresh="ucActions_Refresh" OnShowHideColumns="ucActions_ShowHideColumns" />
<asp:Label ID="lblResult" runat="server" /><br />
<asp:GridView ID="gvServices" runat="server" CssClass="grid">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate><asp:LinkButton ID="lnkProp" runat="server" Text="Properties" CommandArgument='<%# Eval("Name") %>' OnClick="lnkProp_Click" /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:HiddenField ID="hfLoaded" runat="server" />
