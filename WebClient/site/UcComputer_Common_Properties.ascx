<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcComputer_Common_Properties" %>
<ajaxToolkit:TabContainer ID="tcComProp" runat="server">
    <ajaxToolkit:TabPanel ID="tp1" runat="server" HeaderText="General">
        <table>
            <tr><td>Computer name (pre-Windows 2000)</td><td><asp:TextBox ID="tbSamaccName" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>DNS name</td><td><asp:TextBox ID="tbDNS" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Account control</td><td><asp:TextBox ID="tbDCType" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Site</td><td><asp:TextBox ID="tbSite" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="tbDescription" runat="server" Width="300" /></td></tr>
        </table>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Operating System">
        <table>
            <tr><td>Name</td><td><asp:TextBox ID="tbOS" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Version</td><td><asp:TextBox ID="tbVersion" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Service pack</td><td><asp:TextBox ID="tbServicePack" runat="server" ReadOnly="true" Width="300" /></td></tr>
        </table>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Member Of">
        <asp:ListBox ID="lbGroups" runat="server" Rows="8" Width="400" /><br />
        <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
        <asp:Button ID="btnRemove" runat="server" Text="Remove" />
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="Object">
        <table>
            <tr><td>Managed by</td><td><asp:TextBox ID="tbManager" runat="server" ReadOnly="true" Width="300" />
                <asp:Button ID="btnChangeMgr" runat="server" Text="Change" OnClick="btnChangeMgr_Click" />
                <asp:Button ID="btnClearMgr" runat="server" Text="Clear" /></td></tr>
            <tr><td>Distinguished name</td><td><asp:TextBox ID="tbCanonical" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>Created</td><td><asp:TextBox ID="tbCreated" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Modified</td><td><asp:TextBox ID="tbModified" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Password last set</td><td><asp:TextBox ID="tbPwdLastSet" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Last logon</td><td><asp:TextBox ID="tbLastLogon" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Current USN</td><td><asp:TextBox ID="tbcurrentUSN" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Original USN</td><td><asp:TextBox ID="tbOriginalUSN" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>GUID</td><td><asp:TextBox ID="tbGuid" runat="server" ReadOnly="true" Width="300" /></td></tr>
            <tr><td>SID</td><td><asp:TextBox ID="tbSid" runat="server" ReadOnly="true" Width="300" /></td></tr>
        </table>
    </ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Button ID="btnApply" runat="server" Text="Apply" OnClick="btnApply_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" />
<asp:HiddenField ID="hfAction" runat="server" />
<asp:HiddenField ID="hfLoaded" runat="server" />
<asp:HiddenField ID="hfChangedFields" runat="server" />
