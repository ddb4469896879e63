<%@ Page Title="Display Settings" Language="C#" MasterPageFile="~/Config.master" AutoEventWireup="true" Inherits="WebClient.Display_Settings" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:Label ID="Label1" runat="server" Text="Display Settings" CssClass="section" />
    <asp:Label ID="lblResult" runat="server" CssClass="result-true" Visible="false" /><br />
    <asp:RadioButton ID="rbGray" runat="server" GroupName="theme" Text="Gray" /><br />
    <asp:RadioButton ID="rbBlue" runat="server" GroupName="theme" Text="Blue" /><br />
    <asp:RadioButton ID="rbRed" runat="server" GroupName="theme" Text="Green" /><br />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</asp:Content>
