/*
 * Lets a user choose and order the report columns shown for one feature, using two list boxes in a
 * modal popup. Show fills the lists from the saved settings and the default settings, then opens
 * the popup and records the feature in a hidden field. The arrow buttons move items between the
 * lists or reorder the selected list across postbacks. OK reloads the saved settings, replaces the
 * feature's entry with the selected list, saves it back through the session's service client and
 * raises Click.
 */
namespace WebClient
{
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using System.Collections.Generic;

    using CommonLib;
    using IADManager;

    public partial class UcShowHideColumns : System.Web.UI.UserControl
    {
        /// <summary>
        /// Has the same signature as System.EventHandler, which this nested delegate hides inside
        /// the class; Click uses it.
        /// </summary>
        public delegate void EventHandler(object sender, EventArgs e);

        public event EventHandler Click;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            ServiceClient client = (ServiceClient)this.Session["wcfclient"];
            FeatureColumnSettings settings =
                FeatureColumnSettings.GetInstanceFromXmlString(client.AdMgrInterface.LoadSettings("ReportColumnSettings.xml"));

            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (ListItem item in this.lbSelected.Items)
            {
                // Entries are added in display order, so the saved order follows the list; a
                // repeated value keeps the text of its last item.
                columns[item.Value] = item.Text;
            }

            // The feature comes from the hidden field set by Show, because Show and OK run in
            // separate requests; a value that is not an enum name makes Enum.Parse throw
            // ArgumentException.
            AvailableFeatures feature =
                (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), this.hfFeature.Value);

            // Only this feature's entry is replaced; other features' columns in the loaded
            // settings are saved back unchanged.
            settings.AllFeatureColumns[feature] = columns;
            client.AdMgrInterface.SaveSettings(FeatureColumnSettings.GetXmlStringFromInstance(settings), "ReportColumnSettings.xml");

            // Raised only after the save, so a handler sees the new settings.
            if (this.Click != null)
            {
                this.Click(sender, e);
            }
        }

        public void Show(AvailableFeatures feature)
        {
            lbAll.Items.Clear();
            lbSelected.Items.Clear();

            ServiceClient client = (ServiceClient)this.Session["wcfclient"];
            FeatureColumnSettings settings =
                FeatureColumnSettings.GetInstanceFromXmlString(client.AdMgrInterface.LoadSettings("ReportColumnSettings.xml"));

            FeatureColumnSettings defaultSettings =
                FeatureColumnSettings.GetInstanceFromXmlString(client.AdMgrInterface.LoadSettings("Default_ReportColumnSettings.xml"));

            Dictionary<string, string> allColumns = new Dictionary<string, string>();
            if (defaultSettings.AllFeatureColumns.ContainsKey(feature) == true)
            {
                allColumns = defaultSettings.AllFeatureColumns[feature];
            }

            Dictionary<string, string> selectedColumns = new Dictionary<string, string>();
            if (settings.AllFeatureColumns.ContainsKey(feature) == true)
            {
                selectedColumns = settings.AllFeatureColumns[feature];
            }

            foreach (KeyValuePair<string, string> kvp in selectedColumns)
            {
                lbSelected.Items.Add(new ListItem(kvp.Value, kvp.Key));
            }

            // A default column that is already selected is skipped, so no column appears in both
            // lists.
            foreach (KeyValuePair<string, string> kvp in allColumns)
            {
                if (selectedColumns.ContainsKey(kvp.Key) == true)
                {
                    continue;
                }
                lbAll.Items.Add(new ListItem(kvp.Value, kvp.Key));
            }

            this.hfFeature.Value = feature.ToString();
            mpePopup.Show();
        }

        protected void btnRight_Click(object sender, EventArgs e)
        {
            if (this.lbAll.SelectedItem != null)
            {
                int[] indexes = this.lbAll.GetSelectedIndices();
                // Walking backwards keeps unvisited indexes valid after a removal; with indexes 1
                // and 3 of five items, item 3 moves first, then item 1.
                for (int i = this.lbAll.Items.Count - 1; i >= 0; i--)
                {
                    if (indexes.Contains(i) == false)
                    {
                        continue;
                    }
                    this.lbSelected.Items.Add(this.lbAll.Items[i]);
                    this.lbAll.Items.Remove(this.lbAll.Items[i]);
                }
            }
        }

        protected void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.lbSelected.SelectedItem == null)
            {
                return;
            }

            int[] indexes = this.lbSelected.GetSelectedIndices();
            for (int i = this.lbSelected.Items.Count - 1; i >= 0; i--)
            {
                if (indexes.Contains(i) == true)
                {
                    this.lbAll.Items.Add(this.lbSelected.Items[i]);
                    this.lbSelected.Items.Remove(this.lbSelected.Items[i]);
                }
            }
        }

        protected void btnUp_Click(object sender, EventArgs e)
        {
            if (this.lbSelected.SelectedItem == null)
            {
                return;
            }

            int[] indexes = this.lbSelected.GetSelectedIndices();
            // Ascending order lets a block of selected items shift up together: indexes 2 and 3
            // become 1 and 2. An item at index 0 is left in place.
            for (int i = 0; i < indexes.Length; i++)
            {
                int index = indexes[i];
                if (index > 0)
                {
                    ListItem item = this.lbSelected.Items[index];
                    this.lbSelected.Items.Remove(item);
                    this.lbSelected.Items.Insert(index - 1, item);
                }
            }
        }

        protected void btnDown_Click(object sender, EventArgs e)
        {
            if (this.lbSelected.SelectedItem == null)
            {
                return;
            }

            int[] indexes = this.lbSelected.GetSelectedIndices();
            // Descending order moves the lowest selected item last; with four items and indexes 1
            // and 2, item 2 goes to 3, then item 1 to 2.
            for (int i = indexes.Length - 1; i >= 0; i--)
            {
                int index = indexes[i];
                if (index < this.lbSelected.Items.Count - 1)
                {
                    ListItem item = this.lbSelected.Items[index];
                    this.lbSelected.Items.Remove(item);
                    this.lbSelected.Items.Insert(index + 1, item);
                }
            }
        }
    }
}
