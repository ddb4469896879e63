using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Shows an attribute template, one tab per template tab, each attribute in the editor its
    /// ADPropertyType calls for (UCGroupType, UCUser, UCGroups, otherwise UCText). OK returns the
    /// attributes whose editors are checked for update.
    /// </summary>
    public class FormADProperties : FormBase
    {
        private ADPropertiesTemplate _template;
        private PropertyWindowMode _mode;
        private string _currentScope;
        private bool _isCurrentDomain;
        private List<AttributeBase> _editors = new List<AttributeBase>();

        private TabControl tabAttributes;
        private CheckBox cbOverwrite;
        private Button btnOk;
        private Button btnCancel;

        public FormADProperties(ADPropertiesTemplate template, PropertyWindowMode mode, string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _template = template;
            _mode = mode;
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            // Overwriting cells only means something when the attributes fill grid columns.
            cbOverwrite.Visible = (mode == PropertyWindowMode.Modify);
            LoadTemplate();
        }

        /// <summary>
        /// True when the values set here replace values already in the caller's columns.
        /// </summary>
        public bool OverWriteExistingColumns
        {
            get { return cbOverwrite.Checked; }
        }

        private void LoadTemplate()
        {
            if (_template == null)
                return;
            foreach (ADPropertiesTabConfig tab in _template.AdPropertyTabs)
            {
                TabPage page = new TabPage(tab.Name);
                FlowLayoutPanel panel = new FlowLayoutPanel();
                panel.Dock = DockStyle.Fill;
                panel.AutoScroll = true;
                panel.FlowDirection = FlowDirection.TopDown;
                panel.WrapContents = false;
                foreach (ADPropertyParameters attr in tab.AdPropertyParams)
                {
                    AttributeBase editor = CreateEditor(attr.PropertyType);
                    editor.propertyMode = _mode;
                    editor.LoadAttribute(attr);
                    _editors.Add(editor);
                    panel.Controls.Add(editor);
                }
                page.Controls.Add(panel);
                tabAttributes.TabPages.Add(page);
            }
        }

        private AttributeBase CreateEditor(ADPropertyType type)
        {
            switch (type)
            {
                case ADPropertyType.GroupType:
                    return new UCGroupType();
                case ADPropertyType.ADUser:
                case ADPropertyType.ADUsers:
                    return new UCUser(_currentScope, _isCurrentDomain);
                case ADPropertyType.ADGroups:
                    return new UCGroups(_currentScope, _isCurrentDomain);
                default:
                    return new UCText();
            }
        }

        /// <summary>
        /// LDAP name and value of each attribute checked for update.
        /// </summary>
        public Dictionary<string, object> GetAttributesAsDic()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (AttributeBase editor in _editors)
            {
                if (!editor.NeedUpdate())
                    continue;
                KeyValuePair<string, object> pair = editor.GetAttribute();
                result[pair.Key] = pair.Value;
            }
            return result;
        }

        /// <summary>
        /// The template entries, with their new values, of each attribute checked for update.
        /// </summary>
        public List<ADPropertyParameters> GetAttributesAsTemplate()
        {
            List<ADPropertyParameters> result = new List<ADPropertyParameters>();
            foreach (AttributeBase editor in _editors)
            {
                if (editor.NeedUpdate())
                    result.Add(editor.GetAttributeAsTemp());
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.tabAttributes = new System.Windows.Forms.TabControl();
            this.cbOverwrite = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tabAttributes
            // 
            this.tabAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabAttributes.Location = new System.Drawing.Point(12, 12);
            this.tabAttributes.Name = "tabAttributes";
            this.tabAttributes.Size = new System.Drawing.Size(656, 380);
            // 
            // cbOverwrite
            // 
            this.cbOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbOverwrite.AutoSize = true;
            this.cbOverwrite.Location = new System.Drawing.Point(12, 404);
            this.cbOverwrite.Name = "cbOverwrite";
            this.cbOverwrite.Text = "Overwrite existing values";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(502, 400);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(588, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormADProperties
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(680, 436);
            this.Controls.Add(this.tabAttributes);
            this.Controls.Add(this.cbOverwrite);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormADProperties";
            this.Text = "Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
