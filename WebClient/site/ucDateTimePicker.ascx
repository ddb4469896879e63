<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.ucDateTimePicker" %>
<table>
    <tr>
        <td id="cellDate" runat="server"><asp:TextBox ID="tbStartDate" runat="server" Width="100" />
            <ajaxToolkit:CalendarExtender ID="calDate" runat="server" TargetControlID="tbStartDate" /></td>
        <td id="cellHour" runat="server"><asp:TextBox ID="tbHour" runat="server" Width="30" Text="0" /> h</td>
        <td id="cellMinute" runat="server"><asp:TextBox ID="tbMinute" runat="server" Width="30" Text="0" /> min</td>
        <td id="cellSeconds" runat="server"><asp:TextBox ID="tbSeconds" runat="server" Width="30" Text="0" /> s</td>
        <td id="cellMode" runat="server">
            <asp:DropDownList ID="ddlAMPM" runat="server">
                <asp:ListItem Text="AM" />
                <asp:ListItem Text="PM" />
            </asp:DropDownList>
        </td>
    </tr>
</table>
