using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// The configuration properties page: one row per setting that CommonLib's ADMgmtSettings
    /// (creation, update, attribute edit), MailContentSettings (notification, restore, delete,
    /// export, search) and MacroSettings (macro descriptions) hold, each saved through its own Save.
    /// The attribute layouts open FormAttrConfig.
    /// </summary>
    public class UCMainConfigProperties : UserControl
    {
        private string _currentScope;
        private bool _isCurrentDomain;
        private ADMgmtSettings _mgmtSettings;
        private MailContentSettings _mailSettings;
        private MacroSettings _mgmtMacros;
        private MacroSettings _notifyMacros;

        private DataGridView dgvSettings;
        private Button btnSave;
        private Button btnAttrLayouts;
        private Label lblResult;

        public UCMainConfigProperties(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            _mgmtSettings = ADMgmtSettings.Load();
            _mailSettings = MailContentSettings.Load(false);
            _mgmtMacros = MacroSettings.Load(false);
            _notifyMacros = MacroSettings.Load(true);
            AddFields("Management", _mgmtSettings);
            AddFields("Notification", _mailSettings);
            AddMacros("Management macros", _mgmtMacros);
            AddMacros("Notification macros", _notifyMacros);
        }

        /// <summary>
        /// A row for each plain field (text, number, yes/no, choice, comma list) of the settings
        /// object; a field holding another settings object adds that object's fields.
        /// </summary>
        private void AddFields(string section, object settings)
        {
            foreach (FieldInfo field in settings.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(settings);
                if (field.FieldType == typeof(List<string>))
                    value = string.Join(",", ((List<string>)value).ToArray());
                else if (field.FieldType.IsClass && field.FieldType != typeof(string))
                {
                    if (value != null && !(value is System.Collections.IEnumerable))
                        AddFields(section + " / " + field.Name, value);
                    continue;
                }
                int index = dgvSettings.Rows.Add(section, field.Name, Convert.ToString(value));
                if (field.FieldType.IsEnum || field.FieldType == typeof(bool))
                {
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    cell.Items.AddRange(field.FieldType.IsEnum ? Enum.GetNames(field.FieldType) : new string[] { bool.TrueString, bool.FalseString });
                    cell.Value = Convert.ToString(value);
                    dgvSettings.Rows[index].Cells[2] = cell;
                }
                dgvSettings.Rows[index].Tag = new KeyValuePair<object, FieldInfo>(settings, field);
            }
        }

        private void AddMacros(string section, MacroSettings macros)
        {
            foreach (KeyValuePair<string, string> macro in macros.Macros)
                dgvSettings.Rows[dgvSettings.Rows.Add(section, macro.Key, macro.Value)].Tag = macros;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message;
            dgvSettings.EndEdit();
            try
            {
                foreach (DataGridViewRow row in dgvSettings.Rows)
                {
                    string text = Convert.ToString(row.Cells[2].Value);
                    if (row.Tag is MacroSettings)
                    {
                        (row.Tag as MacroSettings).Macros[row.Cells[1].Value.ToString()] = text;
                        continue;
                    }
                    KeyValuePair<object, FieldInfo> setting = (KeyValuePair<object, FieldInfo>)row.Tag;
                    Type type = setting.Value.FieldType;
                    setting.Value.SetValue(setting.Key, type.IsEnum ? Enum.Parse(type, text)
                        : type == typeof(List<string>) ? text.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList()
                        : Convert.ChangeType(text, type));
                }
            }
            catch (Exception ex)
            {
                lblResult.Text = ex.Message;
                return;
            }
            if (_mgmtSettings.Save(out message) && _mailSettings.Save(out message) && _mgmtMacros.Save(false, out message))
                _notifyMacros.Save(true, out message);
            lblResult.Text = string.IsNullOrEmpty(message) ? "Updated successfully." : message;
        }

        private void btnAttrLayouts_Click(object sender, EventArgs e)
        {
            FormAttrConfig form = new FormAttrConfig(_currentScope, _isCurrentDomain);
            FormBase.ShowChildDialog(ParentForm, form);
        }

        private void InitializeComponent()
        {
            this.dgvSettings = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAttrLayouts = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSettings
            // 
            this.dgvSettings.AllowUserToAddRows = false;
            this.dgvSettings.AllowUserToDeleteRows = false;
            this.dgvSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSettings.Columns.Add("Section", "Section");
            this.dgvSettings.Columns.Add("Setting", "Setting");
            this.dgvSettings.Columns.Add("Value", "Value");
            this.dgvSettings.Columns[0].ReadOnly = true;
            this.dgvSettings.Columns[1].ReadOnly = true;
            this.dgvSettings.Location = new System.Drawing.Point(12, 12);
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.RowHeadersVisible = false;
            this.dgvSettings.Size = new System.Drawing.Size(616, 290);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(12, 310);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAttrLayouts
            // 
            this.btnAttrLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAttrLayouts.Location = new System.Drawing.Point(98, 310);
            this.btnAttrLayouts.Name = "btnAttrLayouts";
            this.btnAttrLayouts.Size = new System.Drawing.Size(160, 26);
            this.btnAttrLayouts.Text = "Attribute layouts...";
            this.btnAttrLayouts.Click += new System.EventHandler(this.btnAttrLayouts_Click);
            // 
            // lblResult
            // 
            this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblResult.Location = new System.Drawing.Point(270, 315);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(358, 20);
            // 
            // UCMainConfigProperties
            // 
            this.Controls.Add(this.dgvSettings);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAttrLayouts);
            this.Controls.Add(this.lblResult);
            this.Name = "UCMainConfigProperties";
            this.Size = new System.Drawing.Size(640, 346);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
