// Replacement for AjaxControlToolkit's NumericUpDownExtender: the target text box gets the bounds
// as a browser number field's min and max.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class NumericUpDownExtender : Extender
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = FindSibling(TargetControlID) as WebControl;
            if (target == null)
                return;
            target.Attributes["min"] = Minimum.ToString(System.Globalization.CultureInfo.InvariantCulture);
            target.Attributes["max"] = Maximum.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
