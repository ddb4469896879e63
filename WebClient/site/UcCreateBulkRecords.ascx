<%@ Control Language="C#" AutoEventWireup="true" Inherits="WebClient.UcCreateBulkRecords" %>
<table>
    <tr>
        <td><asp:Label ID="Label1" runat="server" Text="Number of records" /></td>
        <td><asp:TextBox ID="tbNoOfRecords" runat="server" Text="1" Width="60" />
            <ajaxToolkit:NumericUpDownExtender ID="nudNoOfRecords" runat="server" TargetControlID="tbNoOfRecords" Minimum="1" Maximum="1000" /></td>
    </tr>
    <tr>
        <td><asp:Label ID="Label2" runat="server" Text="Start index" /></td>
        <td><asp:TextBox ID="tbStartIndex" runat="server" Text="1" Width="60" />
            <ajaxToolkit:NumericUpDownExtender ID="nudStartIndex" runat="server" TargetControlID="tbStartIndex" Minimum="0" Maximum="100000" /></td>
    </tr>
</table>
