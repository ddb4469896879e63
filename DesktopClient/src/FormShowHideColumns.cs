using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Lists every column a feature's report can show (Default_ReportColumnSettings.xml), checks
    /// those shown now (ReportColumnSettings.xml) and saves the checked ones back.
    /// </summary>
    public class FormShowHideColumns : FormBase
    {
        private AvailableFeatures _feature;
        private Dictionary<string, string> _allColumns;

        private CheckedListBox clbColumns;
        private Button btnOk;
        private Button btnCancel;

        public FormShowHideColumns(AvailableFeatures feature)
        {
            InitializeComponent();
            _feature = feature;
            FeatureColumnSettings defaults = FeatureColumnSettings.GetInstanceFromXmlString(ServiceHelperUtilNative.LoadSettings(ConstString.Default_ReportColumnsXmlFileName));
            Dictionary<string, string> shown = ServiceHelperUtilNative.GetListOfColumnsForFeature(feature);
            if (!defaults.AllFeatureColumns.TryGetValue(feature, out _allColumns))
                _allColumns = new Dictionary<string, string>(shown);
            foreach (KeyValuePair<string, string> column in _allColumns)
                clbColumns.Items.Add(new KeyValuePair<string, string>(column.Key, column.Value), shown.ContainsKey(column.Key));
            clbColumns.DisplayMember = "Value";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (clbColumns.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please select at least one column.", CommonVariables.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FeatureColumnSettings settings = FeatureColumnSettings.GetInstanceFromXmlString(ServiceHelperUtilNative.LoadSettings(ConstString.ReportColumnsXmlFileName));
            Dictionary<string, string> columns = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> column in clbColumns.CheckedItems)
                columns[column.Key] = column.Value;
            settings.AllFeatureColumns[_feature] = columns;
            ServiceHelperUtilNative.SaveSettings(FeatureColumnSettings.GetXmlStringFromInstance(settings), ConstString.ReportColumnsXmlFileName);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.clbColumns = new System.Windows.Forms.CheckedListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbColumns
            // 
            this.clbColumns.CheckOnClick = true;
            this.clbColumns.Location = new System.Drawing.Point(12, 12);
            this.clbColumns.Name = "clbColumns";
            this.clbColumns.Size = new System.Drawing.Size(296, 260);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(142, 280);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(228, 280);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormShowHideColumns
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 316);
            this.Controls.Add(this.clbColumns);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormShowHideColumns";
            this.Text = "Show or hide columns";
            this.ResumeLayout(false);
        }
    }
}
