<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcProcesses" %>
<%@ Register Src="UcTableActions.ascx" TagPrefix="uc" TagName="TableActions" %>
<uc:TableActions ID="ucActions" runat="server" OnSearch="ucActions_Search" OnExport="ucActions_Export" OnPrint="ucActions_Print"
    OnRefresh="ucActions_Refresh" OnShowHideColumns="ucActions_ShowHideColumns" />
<asp:TextBox ID="tbProcessName" runat="server" />
<asp:Button ID="btnStart" runat="server" Text="Start process" OnClick="btnStart_Click" /><br />
<asp:Label ID="lblResult" runat="server" /><br />
<asp:GridView ID="gvProcs" runat="server" CssClass="grid">
    <Columns>
        <asp:TemplateField>
            <ItemTemplate><asp:Button ID="btnKill" runat="server" Text="End" CommandArgument='<%# Eval("Name") %>' OnClick="btnKill_Click" /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:HiddenField ID="hfLoaded" runat="server" />
