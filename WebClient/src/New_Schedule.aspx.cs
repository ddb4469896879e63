/*
 * Drives a wizard page that creates or edits a scheduled mail job. On the first request it fills
 * the day, week and month choice lists, and when an id arrives in the query string it loads that
 * schedule from the service client held in session and copies it into the controls. On finish,
 * GetTrigger turns the time controls into a ScheduleBase subtype, and the target controls become
 * an NWMSchedule serialized to XML. Both are wrapped in an ASNScheduler and sent back to the
 * service as a string. Monthly settings are read from comma-separated text boxes, which
 * SetSchedule writes with ", " separators so GetTrigger can parse them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using GeneralLib.SchedulerUtil;
using IADManager;
using CommonLib;

namespace WebClient
{
    public partial class New_Schedule : BaseForm
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, because attributes added to ListItem
            // objects are not saved in view state and would be missing from the next render.
            RegisterScript();

            if (!this.IsPostBack)
            {
                // ResetControls must run before SetSchedule, because SetSchedule selects entries
                // by value or text in the lists that ResetControls fills.
                ResetControls();
                this.CheckLicense();

                // An id means edit mode, and without one the page opens blank for a new schedule.
                // The finish handler reads the same id to choose between creating and updating.
                string id = Request.QueryString["id"];
                if (!string.IsNullOrEmpty(id))
                {
                    SetSchedule(id);
                }
            }
        }

        #region 检验license
        //检验license的权限，当是有效的license的时候才允许添加
        private void CheckLicense()
        {
            // A true result from IsLicenseInValid disables the whole wizard that owns wsTargets,
            // not just that step.
            bool isLicenseFlag = this.IsLicenseInValid();

            this.wsTargets.Wizard.Enabled = !isLicenseFlag;

            return;
        }
        #endregion

        #region PrivateMethods

        /// <summary>
        /// Fills the choice lists: month days get the numbers 1 to 31, and each enum's names become
        /// both text and value. Later lookups by name in SetSchedule and parsing by name in
        /// GetMonthWeeksCode therefore see the same strings.
        /// </summary>
        private void ResetControls()
        {
            int index = 1;

            while (index <= 31)
            {
                this.cblMonthDays.Items.Add(new ListItem(index.ToString(), index.ToString()));
                index++;
            }

            foreach (MonthlyWeeks week in Enum.GetValues(typeof(MonthlyWeeks)))
            {
                this.cblMonthWeeks.Items.Add(new ListItem(week.ToString(), week.ToString()));
            }
            foreach (MonthsOfYear month in Enum.GetValues(typeof(MonthsOfYear)))
            {
                this.cblMonths.Items.Add(new ListItem(month.ToString(), month.ToString()));
            }

            // cblDays feeds weekly schedules through its selected values, and cblMonthWeekDays
            // serves the monthly by-weekday form. Both get the same WeekDay names.
            foreach (WeekDay day in Enum.GetValues(typeof(WeekDay)))
            {
                this.cblDays.Items.Add(new ListItem(day.ToString(), day.ToString()));
                this.cblMonthWeekDays.Items.Add(new ListItem(day.ToString(), day.ToString()));
            }
        }
        /// <summary>
        /// Each item's click calls the client function setMonths with the item text, its checked
        /// state and the client ID of the text box that GetTrigger reads for monthly schedules.
        /// cblDays gets no handler, because weekly schedules read its selection directly.
        /// </summary>
        private void RegisterScript()
        {
            foreach (ListItem item in this.cblMonthDays.Items)
                item.Attributes.Add("onclick", string.Format("setMonths('{0}',this.checked,'{1}')", item.Text, this.tbMonthDays.ClientID));

            foreach (ListItem item in this.cblMonthWeekDays.Items)
                item.Attributes.Add("onclick", string.Format("setMonths('{0}',this.checked,'{1}')", item.Text, this.tbMonthWeekDays.ClientID));

            foreach (ListItem item in this.cblMonthWeeks.Items)
                item.Attributes.Add("onclick", string.Format("setMonths('{0}',this.checked,'{1}')", item.Text, this.tbMonthWeeks.ClientID));

            foreach (ListItem monthItem in this.cblMonths.Items)
                monthItem.Attributes.Add("onclick", string.Format("setMonths('{0}',this.checked,'{1}')", monthItem.Text, this.tbMonths.ClientID));
        }

        /// <summary>
        /// Builds the run rule from the trigger step, and the radio list value must be a
        /// ScheduleType name. DateTime.Parse and int.Parse throw on a blank or malformed tbOnce,
        /// tbDay or tbWeek rather than falling back. Every kind takes its hour and minute from
        /// ucPicker.
        /// </summary>
        private ScheduleBase GetTrigger()
        {
            ScheduleBase instance;

            switch ((ScheduleType)Enum.Parse(typeof(ScheduleType), this.rblTime.SelectedValue))
            {
                case ScheduleType.Once:
                    instance = new OnceSchedule(DateTime.Parse(this.tbOnce.Text), this.ucPicker.Hours, this.ucPicker.Minutes);
                    break;

                case ScheduleType.Daily:
                    instance = new DailySchedule(int.Parse(this.tbDay.Text), this.ucPicker.Hours,
                        this.ucPicker.Minutes, this.ucPicker.SelectedDate, DateTime.MinValue);
                    break;

                case ScheduleType.Weekly:
                    // Weekly reads the server-side selection of cblDays, unlike Monthly, which
                    // reads the text boxes.
                    instance = new WeeklySchedule(int.Parse(this.tbWeek.Text), ConstString.GetDaysCodeFromDays(this.GetSelectedWeekDays()),
                        this.ucPicker.Hours, this.ucPicker.Minutes, this.ucPicker.SelectedDate, DateTime.MinValue);
                    break;

                // rbDays picks the by-date constructor, and otherwise the week-of-month form is
                // used. The start and end passed here from the calendars are replaced by the text
                // box values below, like the ucPicker date passed for Daily and Weekly.
                case ScheduleType.Monthly:
                    if (this.rbDays.Checked)
                        instance = new MonthlySchedule(ConstString.GetMonthsCodeFromMonths(this.tbMonths.Text.Split(',').ToList<string>()), this.GetSelectedDates(this.tbMonthDays.Text),
                            this.ucPicker.Hours, this.ucPicker.Minutes, this.calStartDate.SelectedDate.GetValueOrDefault(), this.calEndDate.SelectedDate.GetValueOrDefault());
                    else
                        instance = new MonthlySchedule(ConstString.GetMonthsCodeFromMonths(this.tbMonths.Text.Split(',').ToList<string>()), GetMonthWeeksCode(this.tbMonthWeeks.Text),
                            ConstString.GetDaysCodeFromDays(this.tbMonthWeekDays.Text.Split(',').ToList<string>()), this.ucPicker.Hours, this.ucPicker.Minutes, this.calStartDate.SelectedDate.GetValueOrDefault(), this.calEndDate.SelectedDate.GetValueOrDefault());
                    break;

                default:
                    instance = null;
                    break;
            }

            // The date boxes override any start or end time set by the constructors above. A blank
            // or unparsable start box falls back to the current time, and an empty end date leaves
            // the schedule without an end.
            instance.EndTime = DateTime.TryParse(this.tbEndDate.Text, out instance.EndTime) ? instance.EndTime : DateTime.MaxValue;
            // Each TryParse writes straight into the instance's field, and on failure it leaves
            // DateTime.MinValue there for the conditional to replace. For example, a blank
            // tbEndDate gives DateTime.MaxValue and a blank tbStartDate gives the time of the
            // click.
            instance.StartTime = DateTime.TryParse(this.tbStartDate.Text, out instance.StartTime) ? instance.StartTime : DateTime.Now;

            return instance;
        }
        /// <summary>
        /// Adds up the MonthlyWeeks values named in a comma-separated string, trimming each name,
        /// so two names whose values are 1 and 4 give 5. A name listed twice is added twice, and an
        /// empty string or unknown name makes Enum.Parse throw.
        /// </summary>
        private int GetMonthWeeksCode(string monthlyWeeks)
        {
            int code = 0;
            string weekName;
            MonthlyWeeks week;
            string[] weeks = monthlyWeeks.Split(',');

            for (int i = 0; i < weeks.Length; i++)
            {
                weekName = weeks[i];
                week = (MonthlyWeeks)Enum.Parse(typeof(MonthlyWeeks), weekName.Trim());
                code += (int)week;
            }

            return code;
        }
        /// <summary>
        /// Parses a comma-separated list of day numbers, so "1, 15" gives [1, 15]. Order and
        /// duplicates are kept and no range check is made. An empty string splits into one empty
        /// entry, on which int.Parse throws.
        /// </summary>
        private List<int> GetSelectedDates(string strDates)
        {
            List<int> intDates = new List<int>();

            foreach (string s in strDates.Split(','))
            {
                intDates.Add(int.Parse(s.Trim()));
            }

            return intDates;
        }
        /// <summary>
        /// Returns the values of the checked weekday boxes in list order, or an empty list when
        /// none is checked.
        /// </summary>
        private List<string> GetSelectedWeekDays()
        {
            List<string> selectedWeekDays = new List<string>();

            foreach (ListItem item in this.cblDays.Items)
            {
                if (item.Selected)
                    selectedWeekDays.Add(item.Value);
            }

            return selectedWeekDays;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Checks in a fixed order and returns early with a message in lblResult: mail settings
        /// first, then the trigger, whose parse errors throw, then the targets. The ASNScheduler is
        /// serialized and saved only when all of them pass.
        /// </summary>
        protected void wizSchedule_FinishButtonClick(object sender, WizardNavigationEventArgs e)
        {
            IADManager.ServiceClient client = (IADManager.ServiceClient)(HttpContext.Current.Session["wcfclient"]);
            ASNScheduler schedule;

            #region.检查发送邮件的变更
            //检查发送邮件的变更
            if (string.IsNullOrEmpty(client.AdMgrInterface.LoadSettings("MailConfiguration.xml")))
            {
                this.lblResult.Text = "Please configure the SMTP settings.";
                this.lblResult.Visible = true;
                return;
            }
            #endregion

            #region .创建计划对象
            if (string.IsNullOrEmpty(Request.QueryString["id"])) // new one
            {
                schedule = new ASNScheduler();
            }
            else  // edit one
            {
                // Editing reloads the stored schedule, so CreatedOn keeps its saved value below.
                schedule = ASNScheduler.GetSchedulerFromString(client.AdMgrInterface.GetSchedule(Request.QueryString["id"]));
            }

            schedule.ScheduleId = Request.QueryString["id"] ?? Guid.NewGuid().ToString();
            schedule.CreatedOn = string.IsNullOrEmpty(Request.QueryString["id"]) ? DateTime.Now : schedule.CreatedOn;
            // CreatedBy is overwritten with the current session user on every save, edits
            // included.
            schedule.CreatedBy = this.Session["user"].ToString();
            schedule.LastModified = DateTime.Now;
            schedule.ScheduleName = this.tbName.Text;
            schedule.ScheType = (ScheduleType)Enum.Parse(typeof(ScheduleType), this.rblTime.SelectedValue);
            // ScheType and ScheInstance both come from the same radio value, so the stored type
            // matches the instance's class.
            schedule.ScheInstance = GetTrigger();
            #endregion

            #region .计划目标
            NWMSchedule targetsInstance = new NWMSchedule();
            targetsInstance.ScheduleName = this.tbName.Text;
            targetsInstance.MailSubject = this.tbDescription.Text;
            targetsInstance.MailContent = this.EdContent.Content;
            targetsInstance.Info = ucScheAction.GetInfo();
            // An empty action selection stops the save after the trigger has already been built,
            // so nothing reaches the service.
            if (targetsInstance.Info.Count == 0)
            {
                this.lblResult.Text = "Please select the computers and features.";
                this.lblResult.Visible = true;
                return;
            }
            foreach (ListItem item in this.lbMailIds.Items)
                targetsInstance.TargetMailIds.Add(item.Text);

            // A missing root value in session makes ToString throw here.
            targetsInstance.Scope = Session["root"].ToString();

            // The targets are stored as an XML string inside the schedule. SetSchedule reads that
            // string back through ScheduleTarget.GetScheCategory and
            // NWMSchedule.GetInstanceFromXmlStr.
            schedule.TargetStr = targetsInstance.GetXmlStringFromInstance();

            #endregion

            // A saved schedule is shown in the list of schedules.
            if (client.AdMgrInterface.SaveSchedule(schedule.GetStringFromInstance()))
                Response.Redirect("List-Schedules.aspx");
            // Reached only when SaveSchedule returns false, because the one-argument
            // Response.Redirect ends the response.
            this.lblResult.Text = "The schedule could not be saved.";
            this.lblResult.Visible = true;
        }

        protected void btnAddMail_Click(object sender, EventArgs e)
        {
            // Only reveals the entry row, and btnMailOK_Click adds the address.
            rowAddMail.Visible = true;
        }

        protected void btnRemoveMail_Click(object sender, EventArgs e)
        {
            // SelectedItem is the first selected entry, so each click removes one address.
            if (lbMailIds.SelectedItem != null)
                lbMailIds.Items.Remove(this.lbMailIds.SelectedItem);
        }

        protected void btnMailOK_Click(object sender, EventArgs e)
        {
            // A blank entry keeps the row open and adds nothing. A non-blank one is added as
            // typed, even if it is already listed, and the text box is not cleared.
            if (!string.IsNullOrEmpty(tbMailId.Text))
            {
                rowAddMail.Visible = false;
                this.lbMailIds.Items.Add(this.tbMailId.Text);
            }
        }

        #endregion

        /// <summary>
        /// Copies a stored schedule into the controls for editing, and an empty reply from the
        /// service leaves the controls as ResetControls filled them. Mail fields are filled only
        /// for ComputerMgmt targets, while the trigger part is filled for any target kind.
        /// </summary>
        private void SetSchedule(string id)
        {
            IADManager.ServiceClient client = (IADManager.ServiceClient)(HttpContext.Current.Session["wcfclient"]);
            string xmlStringFromSchedule;
            ASNScheduler schedule;
            #region 处理计划目标
            //取getschedule。
            xmlStringFromSchedule = client.AdMgrInterface.GetSchedule(id);

            if (string.IsNullOrEmpty(xmlStringFromSchedule))
            {
                return;
            }

            schedule = ASNScheduler.GetSchedulerFromString(xmlStringFromSchedule);

            this.tbName.Text = schedule.ScheduleName;

            ScheduleFeature feature = ScheduleTarget.GetScheCategory(schedule.TargetStr);
            if (feature == ScheduleFeature.ComputerMgmt)
            {
                NWMSchedule target;

                target = NWMSchedule.GetInstanceFromXmlStr(schedule.TargetStr);

                this.tbDescription.Text = target.MailSubject;
                this.EdContent.Content = target.MailContent;
                this.ucScheAction.SetInfo(target.Info);

                foreach (string mail in target.TargetMailIds)
                    this.lbMailIds.Items.Add(mail);
            }
            #endregion

            #region 处理计划本身
            // FindByValue returns null when the stored type has no radio item, and setting
            // Selected on it then throws.
            this.rblTime.Items.FindByValue(schedule.ScheType.ToString()).Selected = true;

            // All four trigger panels are hidden first, and the switch below shows only the one
            // for the stored type.
            this.rowDaily.Style.Add(HtmlTextWriterStyle.Display, "none");
            this.rowMonthly.Style.Add(HtmlTextWriterStyle.Display, "none");
            this.rowOnce.Style.Add(HtmlTextWriterStyle.Display, "none");
            this.rowWeekly.Style.Add(HtmlTextWriterStyle.Display, "none");

            this.calStartDate.SelectedDate = schedule.ScheInstance.StartTime;
            this.calEndDate.SelectedDate = schedule.ScheInstance.EndTime;
            // The picker is switched to 12-hour mode before Hours and Minutes are assigned.
            this.ucPicker.Is12HourMode = true;
            this.ucPicker.Hours = schedule.ScheInstance.RunHour;
            this.ucPicker.Minutes = schedule.ScheInstance.RunMinute;

            // display right panel
            switch (schedule.ScheType)
            {
                case ScheduleType.Once:
                    this.rowOnce.Style.Add(HtmlTextWriterStyle.Display, "");
                    OnceSchedule once = (OnceSchedule)schedule.ScheInstance;
                    this.calOnce.SelectedDate = once.Date;
                    break;
                case ScheduleType.Daily:
                    this.rowDaily.Style.Add(HtmlTextWriterStyle.Display, "");
                    DailySchedule daily = (DailySchedule)schedule.ScheInstance;
                    this.tbDay.Text = daily.RunEveryNDays.ToString();
                    break;
                case ScheduleType.Weekly:
                    this.rowWeekly.Style.Add(HtmlTextWriterStyle.Display, "");
                    WeeklySchedule weekly = (WeeklySchedule)schedule.ScheInstance;
                    this.tbWeek.Text = weekly.RunEveryNWeeks.ToString();

                    // The weekday names from DaysCode must match the WeekDay values that
                    // ResetControls put in cblDays. Otherwise FindByValue returns null and the
                    // assignment throws.
                    List<string> days = ConstString.GetDaysFromCode(weekly.DaysCode);
                    foreach (string day in days)
                    {
                        this.cblDays.Items.FindByValue(day).Selected = true;
                    }
                    break;
                case ScheduleType.Monthly:
                    this.rowMonthly.Style.Add(HtmlTextWriterStyle.Display, "");
                    MonthlySchedule monthly = (MonthlySchedule)schedule.ScheInstance;

                    // Months go both into tbMonths, joined with ", ", and onto the check boxes,
                    // and GetTrigger reads the text box.
                    List<string> months = ConstString.GetMonthsFromCode(monthly.MothsCode);
                    this.tbMonths.Text = string.Join(", ", months.ToArray());
                    foreach (string month in months)
                    {
                        this.cblMonths.Items.FindByValue(month).Selected = true;
                    }

                    // The ByDay branch fills the week-of-month and weekday controls and checks
                    // rbWeekDays, the other branch fills the month dates and checks rbDays, as
                    // GetTrigger reads them.
                    if (monthly.ScheType == MonthlyScheduleType.ByDay)
                    {
                        this.rbDays.Checked = false;
                        this.rbWeekDays.Checked = true;

                        List<string> monthWeeks = ConstString.GetWeeksFromCode(monthly.MonthWeeks);
                        this.tbMonthWeeks.Text = string.Join(", ", monthWeeks.ToArray());

                        foreach (string week in monthWeeks)
                        {
                            this.cblMonthWeeks.Items.FindByValue(week).Selected = true;
                        }

                        List<string> weekDays = ConstString.GetDaysFromCode(monthly.WeekDaysCode);
                        this.tbMonthWeekDays.Text = string.Join(", ", weekDays.ToArray());

                        foreach (string weekDay in weekDays)
                        {
                            this.cblMonthWeekDays.Items.FindByValue(weekDay).Selected = true;
                        }
                    }
                    else
                    {
                        this.rbDays.Checked = true;
                        this.rbWeekDays.Checked = false;

                        foreach (int day in monthly.MonthDates)
                        {
                            // Items are found by their text, which ResetControls set to 1 through
                            // 31, so a stored date outside that range yields null here.
                            this.cblMonthDays.Items.FindByText(day.ToString()).Selected = true;
                        }

                        // For dates 1 and 15 the box holds "1, 15", which GetSelectedDates trims
                        // back to [1, 15] on save.
                        this.tbMonthDays.Text = string.Join(", ", monthly.MonthDates.ToArray());

                        // This return and the break below both end the method with nothing left to
                        // do.
                        return;
                    }
                    break;
                default:
                    return;
            }
            #endregion

            return;
        }
    }
}
