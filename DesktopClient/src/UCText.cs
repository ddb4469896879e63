/*
 * Shows one attribute as a label and a text box, with a checkbox that opts the value into editing
 * and a help icon whose tooltip carries the attribute's help text. LoadAttribute fills the
 * controls and stores the parameters in AttrPar. In the enum's default or Modify window mode, it
 * also builds a macro submenu from the saved macro settings. Checking the box makes the text
 * writable and attaches that menu, whose items insert a macro key at the caret. GetAttribute and
 * GetAttributeAsTemp read AttrPar, so LoadAttribute must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    public class UCText : AttributeBase
    {
        private IContainer components;
        private Label lblAttribute;
        private TextBox tbValue;
        private CheckBox cbEdit;
        private ContextMenuStrip cmsMacro;
        private ToolStripMenuItem tsmSelectMacro;
        private PictureBox pbHelp;
        private ToolTip ttHelp;

        public UCText()
        {
            InitializeComponent();
        }

        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking detaches the macro menu, so macros can only be inserted while editing is
            // enabled.
            tbValue.ReadOnly = !cbEdit.Checked;
            tbValue.ContextMenuStrip = cbEdit.Checked ? cmsMacro : null;
        }

        public override void LoadAttribute(ADPropertyParameters attr)
        {
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
            ttHelp.SetToolTip(pbHelp, attr.HelpInfo);
            // attr.Value must be non-null here, or ToString throws.
            tbValue.Text = attr.Value.ToString();

            if (propertyMode == default(PropertyWindowMode) || propertyMode == PropertyWindowMode.Modify)
            {
                foreach (KeyValuePair<string, string> pair in MacroSettings.Load(false).Macros)
                {
                    ToolStripMenuItem item;

                    item = new ToolStripMenuItem(pair.Value);
                    // The menu shows the macro's value, and the key kept in Tag is the text that
                    // gets inserted.
                    item.Tag = pair.Key;

                    item.Click += new EventHandler(item_Click);

                    tsmSelectMacro.DropDownItems.Add(item);
                }
            }
            AttrPar = attr;
        }

        private void item_Click(object sender, EventArgs e)
        {
            int insertPos = tbValue.SelectionStart;

            ToolStripMenuItem item = sender as ToolStripMenuItem;

            // Example: with text "ab", caret at 1 and tag "XY", the text becomes "aXYb" and the
            // caret moves to 3, just after the inserted key.
            tbValue.Text = tbValue.Text.Insert(insertPos, item.Tag.ToString());

            tbValue.SelectionStart = insertPos + item.Tag.ToString().Length;
        }

        public override KeyValuePair<string, object> GetAttribute()
        {
            // When editing is off, the key is empty, which marks the value as unchanged; the text
            // is returned either way.
            return new KeyValuePair<string, object>(this.NeedUpdate() ? AttrPar.LdapName : string.Empty, tbValue.Text);
        }

        public override ADPropertyParameters GetAttributeAsTemp()
        {
            // Copies the current text into AttrPar whether or not editing is on.
            AttrPar.Value = GetAttribute().Value;
            return AttrPar;
        }

        public override bool NeedUpdate()
        {
            return this.cbEdit.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            lblAttribute = new System.Windows.Forms.Label();
            tbValue = new System.Windows.Forms.TextBox();
            cbEdit = new System.Windows.Forms.CheckBox();
            cmsMacro = new System.Windows.Forms.ContextMenuStrip(components);
            tsmSelectMacro = new System.Windows.Forms.ToolStripMenuItem();
            pbHelp = new System.Windows.Forms.PictureBox();
            ttHelp = new System.Windows.Forms.ToolTip(components);
            cmsMacro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).BeginInit();
            SuspendLayout();
            // 
            // lblAttribute
            // 
            lblAttribute.AutoSize = true;
            lblAttribute.Location = new System.Drawing.Point(26, 9);
            lblAttribute.Name = "lblAttribute";
            lblAttribute.Size = new System.Drawing.Size(46, 13);
            lblAttribute.TabIndex = 0;
            lblAttribute.Text = "Attribute";
            // 
            // tbValue
            // 
            tbValue.Location = new System.Drawing.Point(151, 6);
            tbValue.Name = "tbValue";
            tbValue.ReadOnly = true;
            tbValue.Size = new System.Drawing.Size(317, 20);
            tbValue.TabIndex = 1;
            // 
            // cbEdit
            // 
            cbEdit.AutoSize = true;
            cbEdit.Location = new System.Drawing.Point(474, 8);
            cbEdit.Name = "cbEdit";
            cbEdit.Size = new System.Drawing.Size(15, 14);
            cbEdit.TabIndex = 3;
            cbEdit.UseVisualStyleBackColor = true;
            cbEdit.CheckedChanged += new EventHandler(cbEdit_CheckedChanged);
            // 
            // cmsMacro
            // 
            cmsMacro.Items.AddRange(new ToolStripItem[] {
            tsmSelectMacro});
            cmsMacro.Name = "cmsMacro";
            cmsMacro.Size = new System.Drawing.Size(198, 26);
            // 
            // tsmSelectMacro
            // 
            tsmSelectMacro.Name = "tsmSelectMacro";
            tsmSelectMacro.Size = new System.Drawing.Size(197, 22);
            tsmSelectMacro.Text = "Select the macro to insert";
            // 
            // pbHelp
            // 
            pbHelp.Image = global::DesktopClient.Properties.Resources.help_copy;
            pbHelp.Location = new System.Drawing.Point(3, 6);
            pbHelp.Name = "pbHelp";
            pbHelp.Size = new System.Drawing.Size(19, 20);
            pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbHelp.TabIndex = 4;
            pbHelp.TabStop = false;
            pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            ttHelp.IsBalloon = true;
            ttHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // UCText
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pbHelp);
            Controls.Add(tbValue);
            Controls.Add(cbEdit);
            Controls.Add(lblAttribute);
            Name = "UCText";
            Size = new System.Drawing.Size(499, 36);
            cmsMacro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
