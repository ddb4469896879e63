<%@ Page Title="Schedules" Language="C#" MasterPageFile="~/Schedule.master" AutoEventWireup="true" Inherits="WebClient.List_Schedules" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <asp:Label ID="Label1" runat="server" Text="Schedules" CssClass="section" />
    <asp:Label ID="lblResult" runat="server" /><br />
    <asp:GridView ID="gvSchedules" runat="server" CssClass="grid" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="imgEdit" runat="server" ImageUrl="images/edit.svg" AlternateText="Edit" CommandArgument='<%# Eval("id") %>'
                        CommandName='<%# Eval("name") %>' OnClick="imgEdit_Click"
                        OnClientClick='<%# "location.href=\"New-Schedule.aspx?id=" + HttpUtility.UrlEncode((string)Eval("id")) + "\"; return false;" %>' />
                    <asp:ImageButton ID="imgDelete" runat="server" ImageUrl="images/delete.svg" AlternateText="Delete" CommandArgument='<%# Eval("id") %>'
                        CommandName='<%# Eval("name") %>' OnClick="imgDelete_Click" />
                </ItemTemplate>
            </asp:TemplateField>
                <asp:BoundField DataField="name" HeaderText="Name" />
                <asp:BoundField DataField="trigger" HeaderText="Trigger" />
                <asp:BoundField DataField="lastrun" HeaderText="Last run" />
                <asp:BoundField DataField="nextrun" HeaderText="Next run" />
                <asp:BoundField DataField="status" HeaderText="Status" HtmlEncode="false" />
                <asp:BoundField DataField="action" HeaderText="Action" />
                <asp:BoundField DataField="pars" HeaderText="Parameters" HtmlEncode="false" />
                <asp:BoundField DataField="owner" HeaderText="Owner" />
                <asp:BoundField DataField="result" HeaderText="Result" />
                <asp:BoundField DataField="targets" HeaderText="Mail to" />
                <asp:BoundField DataField="createdon" HeaderText="Created" />
                <asp:BoundField DataField="modified" HeaderText="Modified" />
                <asp:BoundField DataField="scope" HeaderText="Scope" />
        </Columns>
    </asp:GridView>
</asp:Content>
