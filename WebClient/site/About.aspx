<%@ Page Title="About" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient.About" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>About</h2>
    <p>AD Network Manager web client: manages the computers of an Active Directory network, their services,
       processes, programs, devices, user rights and system information, and schedules reports on them.
       It works through the AD Network Manager service.</p>
</asp:Content>
