<%@ Page Title="Search Settings" Language="C#" MasterPageFile="~/Config.master" AutoEventWireup="true" Inherits="WebClient.AD_Search_Settings" %>
<%@ Register Src="UcADObject_Query_Settings.ascx" TagPrefix="uc" TagName="QuerySettings" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:Label ID="Label1" runat="server" Text="Search Settings" CssClass="section" />
    <asp:Label ID="lblResult" runat="server" Text="Settings saved." CssClass="result-true" />
    <ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
        <ajaxToolkit:TabPanel ID="Panel1" runat="server" HeaderText="Users">
            <uc:QuerySettings ID="userSettings" runat="server" />
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="Panel2" runat="server" HeaderText="Groups">
            <uc:QuerySettings ID="groupSettings" runat="server" />
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="Panel3" runat="server" HeaderText="Computers">
            <uc:QuerySettings ID="computerSettings" runat="server" />
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</asp:Content>
