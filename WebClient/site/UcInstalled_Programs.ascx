<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcInstalled_Programs" %>
<%@ Register Src="UcTableActions.ascx" TagPrefix="uc" TagName="TableActions" %>
<uc:TableActions ID="ucActions" runat="server" OnSearch="ucActions_Search" OnExport="ucActions_Export" OnPrint="ucActions_Print"
    OnRefresh="ucActions_Refresh" OnShowHideColumns="ucActions_ShowHideColumns" />
<asp:Label ID="lblResult" runat="server" /><br />
<asp:GridView ID="gvPgms" runat="server" CssClass="grid"></asp:GridView>
<asp:HiddenField ID="hfLoaded" runat="server" />
