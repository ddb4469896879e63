<%@ Page Title="New Schedule" Language="C#" MasterPageFile="~/Schedule.master" AutoEventWireup="true" Inherits="WebClient.New_Schedule" ValidateRequest="false" %>
<%@ Register Src="ucDateTimePicker.ascx" TagPrefix="uc" TagName="DateTimePicker" %>
<%@ Register Src="ucSchedule_Actions.ascx" TagPrefix="uc" TagName="ScheduleActions" %>
<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="cphContent">
    <script type="text/javascript">
        // Shows the trigger settings of the schedule type chosen in rblTime.
        function showTrigger() {
            var checkedBox = document.querySelector("#<%= rblTime.ClientID %> input:checked");
            var type = checkedBox ? checkedBox.value : "";
            var cells = { Once: "<%= rowOnce.ClientID %>", Daily: "<%= rowDaily.ClientID %>", Weekly: "<%= rowWeekly.ClientID %>", Monthly: "<%= rowMonthly.ClientID %>" };
            for (var k in cells) {
                var cell = document.getElementById(cells[k]);
                if (cell) cell.style.display = k === type ? "" : "none";
            }
        }
        window.addEventListener("load", showTrigger);
    </script>
    <asp:Label ID="Label1" runat="server" Text="Schedule" CssClass="section" />
    <asp:Label ID="lblResult" runat="server" /><br />
    <asp:Wizard ID="wizSchedule" runat="server" OnFinishButtonClick="wizSchedule_FinishButtonClick">
        <WizardSteps>
            <asp:WizardStep ID="wsGeneral" runat="server" Title="General">
                <table>
                    <tr><td>Name</td><td><asp:TextBox ID="tbName" runat="server" Width="300" /></td></tr>
                    <tr><td>Mail subject</td><td><asp:TextBox ID="tbDescription" runat="server" Width="300" /></td></tr>
                    <tr><td>Mail content</td><td><HTMLEditor:Editor ID="EdContent" runat="server" Width="500" /></td></tr>
                </table>
            </asp:WizardStep>
            <asp:WizardStep ID="wsTrigger" runat="server" Title="Trigger">
                <asp:RadioButtonList ID="rblTime" runat="server" RepeatDirection="Horizontal" onclick="showTrigger()">
                    <asp:ListItem Value="Once" Selected="True" />
                    <asp:ListItem Value="Daily" />
                    <asp:ListItem Value="Weekly" />
                    <asp:ListItem Value="Monthly" />
                </asp:RadioButtonList>
                <table id="tableTriggs" runat="server">
                    <tr runat="server">
                        <td runat="server">Start</td>
                        <td runat="server"><asp:TextBox ID="tbStartDate" runat="server" />
                            <ajaxToolkit:CalendarExtender ID="calStartDate" runat="server" TargetControlID="tbStartDate" /></td>
                    </tr>
                    <tr runat="server">
                        <td runat="server">End</td>
                        <td runat="server"><asp:TextBox ID="tbEndDate" runat="server" />
                            <ajaxToolkit:CalendarExtender ID="calEndDate" runat="server" TargetControlID="tbEndDate" /></td>
                    </tr>
                    <tr runat="server">
                        <td runat="server">Time</td>
                        <td runat="server"><uc:DateTimePicker ID="ucPicker" runat="server" /></td>
                    </tr>
                    <tr runat="server">
                        <td id="rowOnce" runat="server" colspan="2">On <asp:TextBox ID="tbOnce" runat="server" />
                            <ajaxToolkit:CalendarExtender ID="calOnce" runat="server" TargetControlID="tbOnce" /></td>
                    </tr>
                    <tr runat="server">
                        <td id="rowDaily" runat="server" colspan="2">Every <asp:TextBox ID="tbDay" runat="server" Width="40" Text="1" /> day(s)</td>
                    </tr>
                    <tr runat="server">
                        <td id="rowWeekly" runat="server" colspan="2">Every <asp:TextBox ID="tbWeek" runat="server" Width="40" Text="1" /> week(s) on
                            <asp:CheckBoxList ID="cblDays" runat="server" RepeatDirection="Horizontal" /></td>
                    </tr>
                    <tr runat="server">
                        <td id="rowMonthly" runat="server" colspan="2">
                            Months <asp:TextBox ID="tbMonths" runat="server" Width="300" />
                            <asp:CheckBoxList ID="cblMonths" runat="server" RepeatColumns="6" />
                            <asp:RadioButton ID="rbDays" runat="server" GroupName="monthly" Text="On days" Checked="true" />
                            <asp:TextBox ID="tbMonthDays" runat="server" Width="300" />
                            <asp:CheckBoxList ID="cblMonthDays" runat="server" RepeatColumns="11" />
                            <asp:RadioButton ID="rbWeekDays" runat="server" GroupName="monthly" Text="On weeks" />
                            <asp:TextBox ID="tbMonthWeeks" runat="server" Width="300" />
                            <asp:CheckBoxList ID="cblMonthWeeks" runat="server" RepeatDirection="Horizontal" />
                            on <asp:TextBox ID="tbMonthWeekDays" runat="server" Width="300" />
                            <asp:CheckBoxList ID="cblMonthWeekDays" runat="server" RepeatDirection="Horizontal" />
                        </td>
                    </tr>
                </table>
            </asp:WizardStep>
            <asp:WizardStep ID="wsAction" runat="server" Title="Actions">
                <uc:ScheduleActions ID="ucScheAction" runat="server" />
            </asp:WizardStep>
            <asp:WizardStep ID="wsTargets" runat="server" Title="Mail to" StepType="Finish">
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <asp:ListBox ID="lbMailIds" runat="server" Rows="5" Width="300" /><br />
                        <asp:Button ID="btnAddMail" runat="server" Text="Add" OnClick="btnAddMail_Click" />
                        <asp:Button ID="btnRemoveMail" runat="server" Text="Remove" OnClick="btnRemoveMail_Click" />
                        <table>
                            <tr id="rowAddMail" runat="server" Visible="false">
                                <td runat="server">Mail address <asp:TextBox ID="tbMailId" runat="server" Width="250" />
                                    <asp:Button ID="btnMailOK" runat="server" Text="OK" OnClick="btnMailOK_Click" />
                                    <asp:Button ID="btnMailCancel" runat="server" Text="Cancel" /></td>
                            </tr>
                        </table>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:WizardStep>
        </WizardSteps>
    </asp:Wizard>
</asp:Content>
