using System;
using System.Windows.Forms;
using CommonLib;
using GeneralLib.SchedulerUtil;

namespace DesktopClient
{
    /// <summary>
    /// The schedule page: lists the service's schedules of the scope (name, type, status, last and
    /// next run), creates and edits one through FormNewSchedule and deletes the selected one.
    /// </summary>
    public class UCScheduleList : FormBase
    {
        private string _currentScope;
        private bool _isCurrentDomain;

        private DataGridView dgvSchedules;
        private Button btnRefresh;
        private Button btnNew;
        private Button btnEdit;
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
            try
            {
                IADManager.ServiceClient client = FormNewSchedule.GetServiceClient();
                foreach (string xml in client.AdMgrInterface.LoadAllConfiguredSchedules())
                {
                    ASNScheduler schedule = ASNScheduler.GetSchedulerFromString(xml);
                    if (NWMSchedule.GetInstanceFromXmlStr(schedule.TargetStr).Scope.Equals(_currentScope, StringComparison.InvariantCultureIgnoreCase))
                        dgvSchedules.Rows.Add(schedule.ScheduleId, schedule.ScheduleName, schedule.ScheType, schedule.Status, schedule.LastRun, schedule.NextRun);
                }
                client.Clean();
                lblResult.Text = string.Format("{0} schedules.", dgvSchedules.Rows.Count);
            }
            catch (Exception ex)
            {
                lblResult.Text = ex.Message;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadSchedules();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == FormBase.ShowChildDialog(this, new FormNewSchedule(null, _currentScope, _isCurrentDomain)))
                LoadSchedules();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgvSchedules.SelectedRows.Count == 0)
                return;
            if (DialogResult.OK == FormBase.ShowChildDialog(this, new FormNewSchedule(Convert.ToString(dgvSchedules.SelectedRows[0].Cells[0].Value), _currentScope, _isCurrentDomain)))
                LoadSchedules();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvSchedules.SelectedRows.Count == 0)
                return;
            if (DialogResult.OK != MessageBox.Show("Are you sure to delete the schedule?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            IADManager.ServiceClient client = FormNewSchedule.GetServiceClient();
            client.AdMgrInterface.RemoveSchedule(Convert.ToString(dgvSchedules.SelectedRows[0].Cells[0].Value));
            client.Clean();
            LoadSchedules();
        }

        private void InitializeComponent()
        {
            this.dgvSchedules = new System.Windows.Forms.DataGridView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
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
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(98, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(80, 26);
            this.btnNew.Text = "New...";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(184, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(80, 26);
            this.btnEdit.Text = "Edit...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(270, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 26);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(362, 17);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(400, 20);
            // 
            // UCScheduleList
            // 
            this.ClientSize = new System.Drawing.Size(700, 376);
            this.Controls.Add(this.dgvSchedules);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UCScheduleList";
            this.Text = "Schedules";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchedules)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
