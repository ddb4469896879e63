<%@ Page Title="Registration" Language="C#" MasterPageFile="~/Config.master" AutoEventWireup="true" Inherits="WebClient.License_Registration" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:Label ID="Label1" runat="server" Text="Registration" CssClass="section" />
    <asp:Label ID="lblResult" runat="server" /><br />
    <asp:FileUpload ID="fuLic" runat="server" />
    <asp:Button ID="btnRegister" runat="server" Text="Register" OnClick="btnRegister_Click" />
    <asp:GridView ID="gvLics" runat="server" CssClass="grid" AutoGenerateColumns="false" EmptyDataText="No licences registered.">
        <Columns>
            <asp:BoundField DataField="feature" HeaderText="Feature" />
            <asp:BoundField DataField="domain" HeaderText="Domain" />
            <asp:BoundField DataField="scope" HeaderText="Scope" />
            <asp:BoundField DataField="nooflics" HeaderText="Licences" />
            <asp:BoundField DataField="from" HeaderText="From" />
            <asp:BoundField DataField="until" HeaderText="Until" />
            <asp:BoundField DataField="applied" HeaderText="Applied" />
            <asp:BoundField DataField="status" HeaderText="Status" />
        </Columns>
    </asp:GridView>
</asp:Content>
