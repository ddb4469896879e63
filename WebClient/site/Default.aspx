<%@ Page Title="Start" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient._Default" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <asp:SiteMapPath ID="SiteMapPath1" runat="server" />
    <h2>AD Network Manager</h2>
    <p><a href="Home.aspx">Home</a></p>
</asp:Content>
