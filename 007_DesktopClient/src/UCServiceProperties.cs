using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Shows the properties of one service of a managed computer and starts or stops it.
    /// </summary>
    public class UCServiceProperties : FormBase
    {
        public string _currentScope;
        public bool _isCurrentDomain;
        public string _machineName;
        private string _serviceName;

        private DataGridView dgvProperties;
        private Button btnStart;
        private Button btnStop;
        private Button btnClose;
        private Label lblResult;

        public UCServiceProperties()
        {
            InitializeComponent();
        }

        public void SetProperties(Dictionary<string, string> properties)
        {
            dgvProperties.Rows.Clear();
            if (properties == null)
                return;
            foreach (KeyValuePair<string, string> item in properties)
            {
                dgvProperties.Rows.Add(item.Key, item.Value);
                if (string.Equals(item.Key, "Name", StringComparison.InvariantCultureIgnoreCase))
                    _serviceName = item.Value;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.StartService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            lblResult.Text = string.Format("{0} {1}", result, message);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            string message;
            string result = AdnwNativeManager.StopService(_machineName, string.Empty, _currentScope, string.Empty, _serviceName, _isCurrentDomain, out message);
            lblResult.Text = string.Format("{0} {1}", result, message);
        }

        private void InitializeComponent()
        {
            this.dgvProperties = new System.Windows.Forms.DataGridView();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvProperties
            // 
            this.dgvProperties.AllowUserToAddRows = false;
            this.dgvProperties.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProperties.Columns.Add("Property", "Property");
            this.dgvProperties.Columns.Add("Value", "Value");
            this.dgvProperties.Location = new System.Drawing.Point(12, 12);
            this.dgvProperties.Name = "dgvProperties";
            this.dgvProperties.ReadOnly = true;
            this.dgvProperties.RowHeadersVisible = false;
            this.dgvProperties.Size = new System.Drawing.Size(436, 260);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(12, 280);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 26);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(98, 280);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 26);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(368, 280);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 26);
            this.btnClose.Text = "Close";
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(12, 312);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(436, 20);
            // 
            // UCServiceProperties
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(460, 340);
            this.Controls.Add(this.dgvProperties);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblResult);
            this.Name = "UCServiceProperties";
            this.Text = "Service properties";
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
