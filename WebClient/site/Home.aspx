<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient.Home" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <%-- A tile opens its dialog in a modal window; the dialog posts this page back with the
         'modalpostback' target and the page to go to. --%>
    <script type="text/javascript">
        function openFeature(feature) { fnOpenModal('Connect-Computer.aspx?feature=' + feature); }
    </script>
    <div id="divFeatures" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Computer Management" CssClass="section" />
        <div id="ComputerMgmt" runat="server" class="tiles">
            <div id="Services" runat="server" class="tile"><a href="javascript:openFeature('Services')">Services</a></div>
            <div id="Processes" runat="server" class="tile"><a href="javascript:openFeature('Processes')">Processes</a></div>
            <div id="Programs" runat="server" class="tile"><a href="javascript:openFeature('Programs')">Installed Programs</a></div>
            <div id="Devices" runat="server" class="tile"><a href="javascript:openFeature('Devices')">Devices</a></div>
            <div id="UserRights" runat="server" class="tile"><a href="javascript:openFeature('UserRights')">User Rights</a></div>
            <div id="Share" runat="server" class="tile"><a href="javascript:openFeature('Share')">Shares</a></div>
            <div id="Sessions" runat="server" class="tile"><a href="javascript:openFeature('Sessions')">Sessions</a></div>
            <div id="DiskSpace" runat="server" class="tile"><a href="javascript:openFeature('DiskSpace')">Disk Space</a></div>
            <div id="Environment" runat="server" class="tile"><a href="javascript:openFeature('Environment')">Environment</a></div>
            <div id="Properties" runat="server" class="tile"><a href="javascript:openFeature('Properties')">Properties</a></div>
            <div id="SystemInfo" runat="server" class="tile"><a href="javascript:openFeature('SystemInfo')">System Information</a></div>
            <div id="Actions" runat="server" class="tile"><a href="javascript:fnOpenModal('AD-Object-Actions.aspx')">Computer Actions</a></div>
            <div id="dicSchedules" runat="server" class="tile"><a href="List-Schedules.aspx">Schedules</a></div>
        </div>
    </div>
    <div id="divAdminFeatures" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Administration" CssClass="section" />
        <div id="AdminMgmt" runat="server" class="tiles">
            <div id="ManageScopes" runat="server" class="tile"><a href="Manages-Scopes.aspx">Manage Scopes</a></div>
            <div id="SearchSettings" runat="server" class="tile"><a href="AD-Search-Settings.aspx">Search Settings</a></div>
            <div id="DisplaySettings" runat="server" class="tile"><a href="Display-Settings.aspx">Display Settings</a></div>
            <div id="MailConfiguration" runat="server" class="tile"><a href="Mail-Configuration.aspx">Mail Configuration</a></div>
            <div id="Registration" runat="server" class="tile"><a href="License-Registration.aspx">Registration</a></div>
        </div>
    </div>
</asp:Content>
