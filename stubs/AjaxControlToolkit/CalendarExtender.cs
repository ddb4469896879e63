// Replacement for AjaxControlToolkit's CalendarExtender: the date lives in the target text box,
// written in Format (yyyy-MM-dd unless set) and read in it or the culture's form; SelectedDate is null
// when the box holds no date.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Extender
    {
        public string Format
        {
            get { return (string)ViewState["Format"] ?? "yyyy-MM-dd"; }
            set { ViewState["Format"] = value; }
        }

        private TextBox Target
        {
            get { return FindSibling(TargetControlID) as TextBox; }
        }

        public DateTime? SelectedDate
        {
            get
            {
                DateTime date;
                TextBox tb = Target;
                if (tb == null || !DateTime.TryParseExact(tb.Text.Trim(), Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                    && !DateTime.TryParse(tb.Text, out date))
                    return null;
                return date;
            }
            set
            {
                Target.Text = value.HasValue ? value.Value.ToString(Format, CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            TextBox tb = Target;
            if (tb != null)
                tb.Attributes["placeholder"] = Format;
        }
    }
}
