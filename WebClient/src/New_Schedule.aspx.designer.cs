namespace WebClient
{
    public partial class New_Schedule
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.Wizard wizSchedule;
        protected global::System.Web.UI.WebControls.WizardStep wsGeneral;
        protected global::System.Web.UI.WebControls.TextBox tbName;
        protected global::System.Web.UI.WebControls.TextBox tbDescription;
        protected global::AjaxControlToolkit.HTMLEditor.Editor EdContent;
        protected global::System.Web.UI.WebControls.WizardStep wsTrigger;
        protected global::System.Web.UI.WebControls.RadioButtonList rblTime;
        protected global::System.Web.UI.HtmlControls.HtmlTable tableTriggs;
        protected global::System.Web.UI.WebControls.TextBox tbStartDate;
        protected global::AjaxControlToolkit.CalendarExtender calStartDate;
        protected global::System.Web.UI.WebControls.TextBox tbEndDate;
        protected global::AjaxControlToolkit.CalendarExtender calEndDate;
        protected global::WebClient.ucDateTimePicker ucPicker;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell rowOnce;
        protected global::System.Web.UI.WebControls.TextBox tbOnce;
        protected global::AjaxControlToolkit.CalendarExtender calOnce;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell rowDaily;
        protected global::System.Web.UI.WebControls.TextBox tbDay;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell rowWeekly;
        protected global::System.Web.UI.WebControls.TextBox tbWeek;
        protected global::System.Web.UI.WebControls.CheckBoxList cblDays;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell rowMonthly;
        protected global::System.Web.UI.WebControls.TextBox tbMonths;
        protected global::System.Web.UI.WebControls.CheckBoxList cblMonths;
        protected global::System.Web.UI.WebControls.RadioButton rbDays;
        protected global::System.Web.UI.WebControls.TextBox tbMonthDays;
        protected global::System.Web.UI.WebControls.CheckBoxList cblMonthDays;
        protected global::System.Web.UI.WebControls.RadioButton rbWeekDays;
        protected global::System.Web.UI.WebControls.TextBox tbMonthWeeks;
        protected global::System.Web.UI.WebControls.CheckBoxList cblMonthWeeks;
        protected global::System.Web.UI.WebControls.TextBox tbMonthWeekDays;
        protected global::System.Web.UI.WebControls.CheckBoxList cblMonthWeekDays;
        protected global::System.Web.UI.WebControls.WizardStep wsAction;
        protected global::WebClient.ucSchedule_Actions ucScheAction;
        protected global::System.Web.UI.WebControls.WizardStep wsTargets;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Button btnAddMail;
        protected global::System.Web.UI.WebControls.Button btnRemoveMail;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow rowAddMail;
        protected global::System.Web.UI.WebControls.TextBox tbMailId;
        protected global::System.Web.UI.WebControls.Button btnMailOK;
        protected global::System.Web.UI.WebControls.Button btnMailCancel;
        protected global::System.Web.UI.WebControls.ListBox lbMailIds;
    }
}
