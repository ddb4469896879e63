/*
 * Lists the configured schedules in a grid and lets the user edit or delete them. Only schedules
 * whose scope matches the session's "root" value are shown. Page_Load builds the table on first
 * load only, and the delete handler rebuilds it after a successful removal. LoadSchedules gets
 * schedule strings from the service client stored in session under "wcfclient" and parses each
 * one. It then fills a DataTable for the grid, using GetTriggerString for the trigger text and
 * GetPars for an HTML parameters table. Both session values are read without null checks, so they
 * must be set before this page runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IADManager;
using GeneralLib;
using SchedulerUtil = GeneralLib.SchedulerUtil;
using CommonLib;

namespace WebClient
{
    public class List_Schedules : BaseForm
    {
        protected Label Label1;
        protected Label lblResult;
        protected GridView gvSchedules;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request so that only a delete in the current postback can show a
            // message.
            lblResult.Visible = false;
            // Postbacks do not rebind the grid here; after a successful removal, imgDelete_Click
            // calls LoadSchedules again.
            if (!Page.IsPostBack)
            {
                LoadSchedules();
            }
        }

        private void LoadSchedules()
        {
            ServiceClient client = (ServiceClient)Session["wcfclient"];
            DataTable dt = new DataTable();

            // Rows are added positionally further down, so adding, removing or reordering a column
            // means changing that Rows.Add call to match.
            dt.Columns.Add("name");

            dt.Columns.Add("trigger");

            dt.Columns.Add("lastrun");

            dt.Columns.Add("nextrun");

            dt.Columns.Add("status");

            dt.Columns.Add("action");

            dt.Columns.Add("pars");

            dt.Columns.Add("owner");

            dt.Columns.Add("result");

            dt.Columns.Add("targets");

            dt.Columns.Add("createdon");

            dt.Columns.Add("modified");

            dt.Columns.Add("id");

            dt.Columns.Add("scope");

            foreach (var item in client.AdMgrInterface.LoadAllConfiguredSchedules())
            {
                var curSche = SchedulerUtil.ASNScheduler.GetSchedulerFromString(item);
                var category = ScheduleTarget.GetScheCategory(curSche.TargetStr);
                NWMSchedule nwmSchedule = null;
                // Only computer management (report) schedules set mails and scope; the other
                // categories keep the empty scope and are filtered out unless "root" is empty.
                string mails = string.Empty, scope = string.Empty;

                switch (category)
                {
                    case ScheduleFeature.ComputerMgmt:
                        nwmSchedule = NWMSchedule.GetInstanceFromXmlStr(curSche.TargetStr);
                        mails = string.Join(", ", nwmSchedule.TargetMailIds.ToArray());
                        scope = nwmSchedule.Scope;
                        break;
                }

                // The match ignores case, so a root of "DC=Corp" shows a schedule with scope
                // "dc=corp"; if "root" is missing from session, ToString throws here.
                if (!string.Equals(Session["root"].ToString(), scope, StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                // DateTime.MinValue marks a time that is not set and is shown as "Never". A Failed
                // status is wrapped in an HTML span, so the grid must render this column without
                // encoding it. Category fills "action", Message fills "result" and mails fill
                // "targets".
                dt.Rows.Add(curSche.ScheduleName, GetTriggerString(curSche), curSche.LastRun == DateTime.MinValue ? "Never" : curSche.LastRun.ToString(), curSche.NextRun == DateTime.MinValue ? "Never" : curSche.NextRun.ToString()
                    , (curSche.Status == SchedulerUtil.ScheduleStatus.Failed) ? string.Format(@"<span style='text-decoration:blink; font-weight:bold; color:red'>{0}</span>", curSche.Status) : curSche.Status.ToString(), category, GetPars(curSche), curSche.CreatedBy, curSche.Message, mails, curSche.CreatedOn, curSche.LastModified, curSche.ScheduleId, scope);
            }

            gvSchedules.DataSource = dt;
            gvSchedules.DataBind();
        }

        /// <summary>
        /// The row's CommandArgument is URL-encoded and passed as the id query value so
        /// New-Schedule.aspx can open that schedule.
        /// </summary>
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            string s = (sender as System.Web.UI.WebControls.ImageButton).CommandArgument;
            Response.Redirect("New-Schedule.aspx?id=" + HttpUtility.UrlEncode(s));
        }

        /// <summary>
        /// Removes the schedule named by CommandArgument, but the message shows CommandName,
        /// HTML-encoded. When RemoveSchedule returns false, no message is shown and the grid is not
        /// reloaded.
        /// </summary>
        protected void imgDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            var client = (ServiceClient)Session["wcfclient"];
            var scheName = (sender as ImageButton).CommandArgument;

            if (client.AdMgrInterface.RemoveSchedule(scheName))
            {
                lblResult.Visible = true;
                lblResult.CssClass = "result-true";
                lblResult.Text = string.Format("Schedule '{0}' deleted successfully.", HttpUtility.HtmlEncode((sender as ImageButton).CommandName));

                LoadSchedules();
            }
        }

        /// <summary>
        /// Returns an empty string when the type has no case here or the instance is not the
        /// expected subclass. Hour and minute use default formatting with no padding.
        /// </summary>
        private string GetTriggerString(SchedulerUtil.ASNScheduler sche)
        {
            string retval = string.Empty;

            switch (sche.ScheType)

            {
                case SchedulerUtil.ScheduleType.Daily:
                    var daily = sche.ScheInstance as SchedulerUtil.DailySchedule;
                    if (daily == null)
                    {
                        break;
                    }
                    retval = string.Format("Every {0} day(s) at {1}:{2}", daily.RunEveryNDays, daily.RunHour, daily.RunMinute);
                    break;
                case SchedulerUtil.ScheduleType.Weekly:
                    var weekly = sche.ScheInstance as SchedulerUtil.WeeklySchedule;
                    if (weekly == null)
                    {
                        break;
                    }
                    retval = string.Format("On {0} of every {1} week(s) at {2}:{3}", string.Join(", ", ConstString.GetDaysFromCode(weekly.DaysCode).ToArray()), weekly.RunEveryNWeeks, weekly.RunHour, weekly.RunMinute);
                    break;
                case SchedulerUtil.ScheduleType.Monthly:
                    var monthly = sche.ScheInstance as SchedulerUtil.MonthlySchedule;
                    // ByNumber lists explicit month dates; every other monthly type is described
                    // by week-of-month plus weekday names.
                    if (monthly.ScheType == SchedulerUtil.MonthlyScheduleType.ByNumber)
                    {
                        retval = string.Format("On day {0} of {1} at {2}:{3}", string.Join(", ", monthly.MonthDates.ToArray()), string.Join(", ", ConstString.GetMonthsFromCode(monthly.MothsCode)), monthly.RunHour, monthly.RunMinute);
                    }
                    else
                    {
                        retval = string.Format("Every {0} {1} of {2} at {3}:{4}", string.Join(", ", ConstString.GetWeeksFromCode(monthly.MonthWeeks)), string.Join(", ", ConstString.GetDaysFromCode(monthly.WeekDaysCode).ToArray()), string.Join(", ", ConstString.GetMonthsFromCode(monthly.MothsCode)), monthly.RunHour, monthly.RunMinute);
                    }
                    break;
                case SchedulerUtil.ScheduleType.Once:
                    var once = sche.ScheInstance as SchedulerUtil.OnceSchedule;
                    if (once == null)
                    {
                        break;
                    }
                    // once.Date is formatted with the current culture's default.
                    retval = string.Format("On {0} {1}:{2}", once.Date, once.RunHour, once.RunMinute);
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Parses the target XML and emits one table row per Info entry, calling the service once
        /// per row to turn computer GUIDs into names under the session root. Every cell is
        /// HTML-encoded because the result is inserted into the grid as markup.
        /// </summary>
        private string GetPars(SchedulerUtil.ASNScheduler sche)
        {
            var target = NWMSchedule.GetInstanceFromXmlStr(sche.TargetStr);
            var client = (ServiceClient)(Session["wcfclient"]);
            var html = "<table cellspacing='0' class='sche-in-tab'><tr><th>Computers</th><th>Features</th><th>Run as</th></tr>";

            foreach (var item in target.Info)
            {
                html += string.Format("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>", HttpUtility.HtmlEncode(string.Join(", ", client.AdMgrInterface.GetNamesFromGuids(item.CompGuids, Session["root"].ToString(), "name").ToArray())), HttpUtility.HtmlEncode(string.Join(", ", ConstString.GetFeaturesFromCode(item.FeaturesCode).ToArray())), HttpUtility.HtmlEncode(item.RunAs));
            }

            // With no Info entries, the table holds only its header row.
            html += "</table>";

            return html;
        }
    }
}
