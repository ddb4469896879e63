/*
 * Provides a composite date and time input built from a calendar extender, hour, minute and second
 * text boxes, and an AM/PM list. The Show* setters hide whole table cells. Is12HourMode stores the
 * hour limit as an attribute, which TwelveHourMode later reads back. Hours uses that mode to
 * convert between a 0–23 value and the shown hour plus the AM/PM choice. The numeric getters parse
 * the box text directly.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace WebClient
{
    public partial class ucDateTimePicker : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region properties

        public bool ShowHour
        {
            set { cellHour.Visible = value; }
        }
        public bool ShowDate
        {
            set { cellDate.Visible = value; }
        }
        public bool ShowMinutes
        {
            set { cellMinute.Visible = value; }
        }
        public bool ShowSeconds
        {
            set { cellSeconds.Visible = value; }
        }

        public bool Is12HourMode
        {
            set
            {
                cellMode.Visible = value;
                // TwelveHourMode depends on this attribute, so setting this property decides how
                // Hours converts.
                tbHour.Attributes.Add("maxval", value ? "12" : "23");
            }
        }

        public int Hours
        {
            get
            {
                int hour = 0;
                // int.Parse throws if the box is empty or not numeric.
                hour = int.Parse(tbHour.Text);
                // For example, a shown "3" with the second AM/PM item selected yields 15.
                if (TwelveHourMode)
                    if (ddlAMPM.SelectedIndex != 0)
                        hour += 12;
                return hour;
            }
            set
            {
                // For example, a value of 15 in 12-hour mode shows "3" and selects index 1, while
                // 12 shows "12" with index 0.
                tbHour.Text = (TwelveHourMode ? (value > 12 ? (value - 12) : value) : value).ToString();
                ddlAMPM.SelectedIndex = value > 12 ? 1 : 0;
            }
        }

        // cellMode.Visible reads false while an ancestor is hidden (an inactive wizard step), so the
        // mode is read from the hour box's limit that Is12HourMode sets: 12-hour unless it set 23,
        // as the markup shows the AM/PM cell.
        private bool TwelveHourMode
        {
            get { return tbHour.Attributes["maxval"] != "23"; }
        }

        public int Minutes
        {
            get { return int.Parse(tbMinute.Text); }
            set
            {
                tbMinute.Text = value.ToString();
            }
        }
        public int Seconds
        {
            get { return int.Parse(tbSeconds.Text); }
            set
            {
                tbSeconds.Text = value.ToString();
            }
        }
        public DateTime SelectedDate
        {
            // SelectedDate on the extender is nullable, so the current time is returned when no
            // date is set.
            get { return calDate.SelectedDate ?? DateTime.Now; }
            set { calDate.SelectedDate = value; }
        }

        #endregion
    }
}
