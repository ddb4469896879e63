<%@ Page Title="Computer Management" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient.Computer_Management" %>
<%@ Register Src="UcScopeSelector.ascx" TagPrefix="uc" TagName="ScopeSelector" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Label ID="Label1" runat="server" Text="Computers in" />
            <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                <ContentTemplate>
                    <asp:TextBox ID="tbScope" runat="server" Width="300" ReadOnly="true" />
                    <asp:Button ID="btnBrowse" runat="server" Text="Browse" OnClick="btnBrowse_Click" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:TextBox ID="tbSearch" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:Button ID="Button1" runat="server" Text="Export" />
            <asp:Panel ID="DropPanel" runat="server" CssClass="popup">
                <asp:LinkButton ID="lnkCSV" runat="server" Text="CSV" CommandArgument="Csv" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkPDF" runat="server" Text="PDF" CommandArgument="PDF" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkExcel" runat="server" Text="Excel" CommandArgument="Excel" OnClick="lnkExport_Click" /><br />
                <asp:LinkButton ID="lnkHTML" runat="server" Text="HTML" CommandArgument="Html" OnClick="lnkExport_Click" />
            </asp:Panel>
            <ajaxToolkit:DropDownExtender ID="DropDownExtender1" runat="server" TargetControlID="Button1" DropDownControlID="DropPanel" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <%-- Column 0 selects the row; cell 1 is the computer name. --%>
            <asp:GridView ID="gvRecords" runat="server" CssClass="grid" OnRowDataBound="gvRecords_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate><asp:CheckBox ID="cbSelect" runat="server" /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server">
        <ProgressTemplate>Loading...</ProgressTemplate>
    </asp:UpdateProgress>
    <uc:ScopeSelector ID="ucScopeSelector" runat="server" OnUc_Click="ucScopeSelector_Uc_Click" />
</asp:Content>
<asp:Content ID="RightContent" runat="server" ContentPlaceHolderID="RightContent">
    <div id="divActions" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Manage the selected computer" CssClass="title" />
        <asp:Label ID="Label3" runat="server" Text="Select a computer in the list, then:" />
        <ul id="ulManage" runat="server" class="actions">
                    <li id="Properties" runat="server"><asp:LinkButton ID="lnkProp" runat="server" Text="Properties" CommandArgument="Properties" OnClick="lnkProp_Click" /></li>
                    <li id="Services" runat="server"><asp:LinkButton ID="lnkServices" runat="server" Text="Services" CommandArgument="Services" OnClick="lnkProp_Click" /></li>
                    <li id="Programs" runat="server"><asp:LinkButton ID="lnkPrograms" runat="server" Text="Installed Programs" CommandArgument="Programs" OnClick="lnkProp_Click" /></li>
                    <li id="Processes" runat="server"><asp:LinkButton ID="lnkProcesses" runat="server" Text="Processes" CommandArgument="Processes" OnClick="lnkProp_Click" /></li>
                    <li id="Devices" runat="server"><asp:LinkButton ID="lnkDevices" runat="server" Text="Devices" CommandArgument="Devices" OnClick="lnkProp_Click" /></li>
                    <li id="UserRights" runat="server"><asp:LinkButton ID="lnkUserRights" runat="server" Text="User Rights" CommandArgument="UserRights" OnClick="lnkProp_Click" /></li>
                    <li id="DiskSpace" runat="server"><asp:LinkButton ID="lnlDisk" runat="server" Text="Disk Space" CommandArgument="DiskSpace" OnClick="lnkProp_Click" /></li>
                    <li id="Sessions" runat="server"><asp:LinkButton ID="lnkSessions" runat="server" Text="Sessions" CommandArgument="Sessions" OnClick="lnkProp_Click" /></li>
                    <li id="Share" runat="server"><asp:LinkButton ID="lnkShare" runat="server" Text="Shares" CommandArgument="Share" OnClick="lnkProp_Click" /></li>
                    <li id="Environment" runat="server"><asp:LinkButton ID="lnkEnvironment" runat="server" Text="Environment" CommandArgument="Environment" OnClick="lnkProp_Click" /></li>
                    <li id="SystemInfo" runat="server"><asp:LinkButton ID="lnkSysInfo" runat="server" Text="System Information" CommandArgument="SystemInfo" OnClick="lnkProp_Click" /></li>
        </ul>
    </div>
</asp:Content>
