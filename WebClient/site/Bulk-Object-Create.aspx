<%@ Page Title="Create Objects" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="WebClient.Bulk_Object_Create" %>
<%@ Register Src="UcADObjectCreate.ascx" TagPrefix="uc" TagName="ADObjectCreate" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>Create Objects</h2>
    <uc:ADObjectCreate ID="createAdObjs" runat="server" />
</asp:Content>
