using System;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using GeneralLib.SchedulerUtil;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// The schedule page: lists the configured schedules (name, type, status, last and next run)
    /// and deletes the selected one.
    /// </summary>
    public class UCScheduleList : FormBase
    {
        private string _currentScope;
        private bool _isCurrentDomain;

        private DataGridView dgvSchedules;
        private Button btnRefresh;
        private Button btnDelete;
        private Label lblResult;

        public UCScheduleList(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            LoadSchedules();
        }

        private void LoadSchedules()
        {
            dgvSchedules.Rows.Clear();
            // The scheduler folder does not exist until the first schedule is saved.
            if (!Directory.Exists(ScheduleUtil.GetSchedulerDir))
            {
                lblResult.Text = "No schedules.";
                return;
            }
            foreach (string xml in AdnwNativeManager.LoadAllConfiguredSchedules())
            {
                ASNScheduler schedule = ASNScheduler.GetSchedulerFromString(xml);
                dgvSchedules.Rows.Add(schedule.ScheduleId, schedule.ScheduleName, schedule.ScheType, schedule.Status, schedule.LastRun, schedule.NextRun);
            }
            lblResult.Text = string.Format("{0} schedules.", dgvSchedules.Rows.Count);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSchedules();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvSchedules.SelectedRows.Count == 0)
                return;
            if (DialogResult.OK != MessageBox.Show("Are you sure to delete the schedule?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            AdnwNativeManager.RemoveSchedule(Convert.ToString(dgvSchedules.SelectedRows[0].Cells[0].Value));
            LoadSchedules();
        }

        private void InitializeComponent()
        {
            this.dgvSchedules = new System.Windows.Forms.DataGridView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSchedules
            // 
            this.dgvSchedules.AllowUserToAddRows = false;
            this.dgvSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSchedules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSchedules.Columns.Add("Id", "Id");
            this.dgvSchedules.Columns.Add("Name", "Name");
            this.dgvSchedules.Columns.Add("Type", "Type");
            this.dgvSchedules.Columns.Add("Status", "Status");
            this.dgvSchedules.Columns.Add("LastRun", "Last run");
            this.dgvSchedules.Columns.Add("NextRun", "Next run");
            this.dgvSchedules.Columns[0].Visible = false;
            this.dgvSchedules.Location = new System.Drawing.Point(12, 44);
            this.dgvSchedules.Name = "dgvSchedules";
            this.dgvSchedules.ReadOnly = true;
            this.dgvSchedules.RowHeadersVisible = false;
            this.dgvSchedules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSchedules.Size = new System.Drawing.Size(676, 320);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(12, 12);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(80, 26);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(98, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 26);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(190, 17);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(400, 20);
            // 
            // UCScheduleList
            // 
            this.ClientSize = new System.Drawing.Size(700, 376);
            this.Controls.Add(this.dgvSchedules);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblResult);
            this.Name = "UCScheduleList";
            this.Text = "Schedules";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
