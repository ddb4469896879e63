<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcSystemInfo" %>
<ajaxToolkit:TabContainer ID="tcSystemInfo" runat="server">
    <ajaxToolkit:TabPanel ID="TabPanel4" runat="server" HeaderText="System">
        <asp:Label ID="lblSystemResult" runat="server" CssClass="error" />
        <table>
            <tr><td>Computer name</td><td><asp:Label ID="lblCompName" runat="server" /></td></tr>
            <tr><td>Domain</td><td><asp:Label ID="lblDomain" runat="server" /></td></tr>
            <tr><td>Manufacturer</td><td><asp:Label ID="lblManufacturer" runat="server" /></td></tr>
            <tr><td>Serial number</td><td><asp:Label ID="lblSerialNo" runat="server" /></td></tr>
            <tr><td>Processor</td><td><asp:Label ID="lblProcessor" runat="server" /></td></tr>
            <tr><td>Architecture</td><td><asp:Label ID="lblArch" runat="server" /></td></tr>
            <tr><td>Memory</td><td><asp:Label ID="lblRAM" runat="server" /></td></tr>
        </table>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="tp1" runat="server" HeaderText="Disk Space">
        <asp:Label ID="lblDiskResult" runat="server" CssClass="error" />
        <div id="divDisk" runat="server"></div>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Shares">
        <asp:Label ID="lblShareResult" runat="server" CssClass="error" />
        <div id="divShare" runat="server"></div>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Sessions">
        <asp:Label ID="lblSessionResult" runat="server" CssClass="error" />
        <div id="divSession" runat="server"></div>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="Environment">
        <asp:Label ID="lblEnvResult" runat="server" CssClass="error" />
        <div id="divEnv" runat="server"></div>
    </ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:HiddenField ID="hfLoaded" runat="server" />
