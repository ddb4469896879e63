using System;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// The configuration properties page: the plain settings of MailContentSettings (search case,
    /// export rows, default macro value, notification attribute), saved through its Save.
    /// </summary>
    public class UCMainConfigProperties : UserControl
    {
        private MailContentSettings _settings;

        private CheckBox cbCaseSensitive;
        private Label lblExport;
        private ComboBox cmbExport;
        private CheckBox cbUseDefMacro;
        private TextBox tbDefMacro;
        private Label lblNotifyAttr;
        private TextBox tbNotifyAttr;
        private Button btnSave;
        private Label lblResult;

        public UCMainConfigProperties()
        {
            InitializeComponent();
            _settings = MailContentSettings.Load(false);
            cbCaseSensitive.Checked = _settings.CaseSensitiveSearch;
            foreach (ExportOptions option in Enum.GetValues(typeof(ExportOptions)))
                cmbExport.Items.Add(option);
            cmbExport.SelectedItem = _settings.ExportOption;
            cbUseDefMacro.Checked = _settings.UseDefMacroValue;
            tbDefMacro.Text = _settings.DefMacroValue;
            tbNotifyAttr.Text = _settings.UserNotifyLdapAttr;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message;
            _settings.CaseSensitiveSearch = cbCaseSensitive.Checked;
            _settings.ExportOption = (ExportOptions)cmbExport.SelectedItem;
            _settings.UseDefMacroValue = cbUseDefMacro.Checked;
            _settings.DefMacroValue = tbDefMacro.Text;
            _settings.UserNotifyLdapAttr = tbNotifyAttr.Text.Trim();
            _settings.Save(out message);
            lblResult.Text = message;
        }

        private void InitializeComponent()
        {
            this.cbCaseSensitive = new System.Windows.Forms.CheckBox();
            this.lblExport = new System.Windows.Forms.Label();
            this.cmbExport = new System.Windows.Forms.ComboBox();
            this.cbUseDefMacro = new System.Windows.Forms.CheckBox();
            this.tbDefMacro = new System.Windows.Forms.TextBox();
            this.lblNotifyAttr = new System.Windows.Forms.Label();
            this.tbNotifyAttr = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.cbCaseSensitive.AutoSize = true;
            this.cbCaseSensitive.Location = new System.Drawing.Point(12, 12);
            this.cbCaseSensitive.Text = "Case sensitive search";
            this.lblExport.AutoSize = true;
            this.lblExport.Location = new System.Drawing.Point(12, 43);
            this.lblExport.Text = "Rows to export";
            this.cmbExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExport.Location = new System.Drawing.Point(200, 40);
            this.cmbExport.Size = new System.Drawing.Size(200, 21);
            this.cbUseDefMacro.AutoSize = true;
            this.cbUseDefMacro.Location = new System.Drawing.Point(12, 70);
            this.cbUseDefMacro.Text = "Default value of unresolved macros";
            this.tbDefMacro.Location = new System.Drawing.Point(200, 96);
            this.tbDefMacro.Size = new System.Drawing.Size(200, 20);
            this.lblNotifyAttr.AutoSize = true;
            this.lblNotifyAttr.Location = new System.Drawing.Point(12, 127);
            this.lblNotifyAttr.Text = "Notification mail attribute";
            this.tbNotifyAttr.Location = new System.Drawing.Point(200, 124);
            this.tbNotifyAttr.Size = new System.Drawing.Size(200, 20);
            this.btnSave.Location = new System.Drawing.Point(200, 156);
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.lblResult.Location = new System.Drawing.Point(12, 190);
            this.lblResult.Size = new System.Drawing.Size(400, 20);
            // 
            // UCMainConfigProperties
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.cbCaseSensitive, this.lblExport, this.cmbExport, this.cbUseDefMacro, this.tbDefMacro,
            this.lblNotifyAttr, this.tbNotifyAttr, this.btnSave, this.lblResult});
            this.Name = "UCMainConfigProperties";
            this.Size = new System.Drawing.Size(440, 220);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
