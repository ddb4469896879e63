<%@ Page Title="Bulk Management" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient.Bulk_Management" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>Bulk Management</h2>
</asp:Content>
