<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebClient.Computer_Properties" %>
<%@ Register Src="UcShowHideColumns.ascx" TagPrefix="uc" TagName="ShowHideColumns" %>
<%@ Register Src="UcObjectSelector.ascx" TagPrefix="uc" TagName="ObjectSelector" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Computer Properties</title>
    <link href="styles/site.css" rel="stylesheet" type="text/css" />
    <link id="refStyleLink" runat="server" href="styles/{0}.css" rel="stylesheet" type="text/css" />
    <script src="scripts/site.js" type="text/javascript"></script>
</head>
<body>
    <form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
    <div class="main">
        <h2>Computer: <asp:Label ID="lblComp" runat="server" /></h2>
        <asp:HyperLink ID="hlCompMgmt" runat="server" NavigateUrl="Computer-Management.aspx" Text="Back to Computer Management" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:HiddenField ID="hfViewedFileds" runat="server" />
                <%-- Each tab's CssClass names the user control (.ascx) the page loads into it. --%>
                <ajaxToolkit:TabContainer ID="tcComProp" runat="server" OnActiveTabChanged="tcComProp_ActiveTabChanged">
                    <ajaxToolkit:TabPanel ID="tp1" runat="server" HeaderText="Properties" CssClass="UcComputer_Common_Properties" />
                    <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Services" CssClass="UcServices" />
                    <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Processes" CssClass="UcProcesses" />
                    <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="Installed Programs" CssClass="UcInstalled_Programs" />
                    <ajaxToolkit:TabPanel ID="TabPanel4" runat="server" HeaderText="Devices" CssClass="UcDevices" />
                    <ajaxToolkit:TabPanel ID="TabPanel6" runat="server" HeaderText="User Rights" CssClass="UcUserRights" />
                    <ajaxToolkit:TabPanel ID="TabPanel5" runat="server" HeaderText="System Information" CssClass="UcSystemInfo" />
                </ajaxToolkit:TabContainer>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdateProgress ID="UpdateProgress1" runat="server">
            <ProgressTemplate>Loading...</ProgressTemplate>
        </asp:UpdateProgress>
    </div>
    <uc:ShowHideColumns ID="ucShowHideCols" runat="server" OnClick="ucShowHideCols_Click" />
    <uc:ObjectSelector ID="ucObjSelector" runat="server" OnUc_Click="ucObjSelector_Uc_Click" />
    </form>
</body>
</html>
