/*
 * A user control that shows a group's scope and type as two sets of radio buttons, sets them from
 * an attribute's integer value and hands back the chosen pair as text under the key "grouptype".
 * LoadAttribute fills the label, help icon and buttons and keeps the passed parameters. Ticking
 * the edit box unlocks both group boxes, and NeedUpdate reports that same tick. GetAttribute turns
 * the buttons into a value through GetGroupTypeAndScope, and GetAttributeAsTemp stores that value
 * into the kept parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// Fills the AttributeBase overrides (load, read back, update check) for a single attribute
    /// whose value is both a scope and a type.
    /// </summary>
    public class UCGroupType : AttributeBase
    {
        public UCGroupType()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     true if managed resources should be disposed;
        ///     otherwise, false.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is what the tooltip was created with, so disposing it here also
            // releases ttHelp.
            if ((disposing)
                && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.cbEdit = new CheckBox();
            this.lblAttribute = new Label();
            this.gbType = new GroupBox();
            this.rbDist = new RadioButton();
            this.rbSecurity = new RadioButton();
            this.gbScope = new GroupBox();
            this.rbUniversal = new RadioButton();
            this.rbGlobal = new RadioButton();
            this.rbDomainLocal = new RadioButton();
            this.pbHelp = new PictureBox();
            this.ttHelp = new ToolTip(this.components);
            this.gbType.SuspendLayout();
            this.gbScope.SuspendLayout();
            ((ISupportInitialize)(this.pbHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // rbDist
            // 
            this.rbDist.AutoSize = true;
            this.rbDist.Location = new Point(6, 42);
            this.rbDist.Name = "rbDist";
            this.rbDist.Size = new Size(77, 17);
            this.rbDist.TabIndex = 1;
            this.rbDist.Text = "Distribution";
            this.rbDist.UseVisualStyleBackColor = true;
            // 
            // rbSecurity
            // 
            this.rbSecurity.AutoSize = true;
            this.rbSecurity.Checked = true;
            this.rbSecurity.Location = new Point(6, 19);
            this.rbSecurity.Name = "rbSecurity";
            this.rbSecurity.Size = new Size(63, 17);
            this.rbSecurity.TabIndex = 0;
            this.rbSecurity.TabStop = true;
            this.rbSecurity.Text = "Security";
            this.rbSecurity.UseVisualStyleBackColor = true;
            // 
            // gbScope
            // 
            this.gbScope.Controls.Add(this.rbUniversal);
            this.gbScope.Controls.Add(this.rbGlobal);
            this.gbScope.Controls.Add(this.rbDomainLocal);
            this.gbScope.Enabled = false;
            this.gbScope.Location = new Point(151, 7);
            this.gbScope.Name = "gbScope";
            this.gbScope.Size = new Size(134, 87);
            this.gbScope.TabIndex = 22;
            this.gbScope.TabStop = false;
            this.gbScope.Text = "Group scope";
            // 
            // rbUniversal
            // 
            this.rbUniversal.AutoSize = true;
            this.rbUniversal.Location = new Point(6, 65);
            this.rbUniversal.Name = "rbUniversal";
            this.rbUniversal.Size = new Size(69, 17);
            this.rbUniversal.TabIndex = 2;
            this.rbUniversal.TabStop = true;
            this.rbUniversal.Text = "Universal";
            this.rbUniversal.UseVisualStyleBackColor = true;
            // 
            // rbGlobal
            // 
            this.rbGlobal.AutoSize = true;
            this.rbGlobal.Checked = true;
            this.rbGlobal.Location = new Point(7, 42);
            this.rbGlobal.Name = "rbGlobal";
            this.rbGlobal.Size = new Size(55, 17);
            this.rbGlobal.TabIndex = 1;
            this.rbGlobal.TabStop = true;
            this.rbGlobal.Text = "Global";
            this.rbGlobal.UseVisualStyleBackColor = true;
            // 
            // rbDomainLocal
            // 
            this.rbDomainLocal.AutoSize = true;
            this.rbDomainLocal.Location = new Point(6, 19);
            this.rbDomainLocal.Name = "rbDomainLocal";
            this.rbDomainLocal.Size = new Size(86, 17);
            this.rbDomainLocal.TabIndex = 0;
            this.rbDomainLocal.TabStop = true;
            this.rbDomainLocal.Text = "Domain local";
            this.rbDomainLocal.UseVisualStyleBackColor = true;
            // 
            // pbHelp
            // 
            this.pbHelp.Location = new Point(3, 3);
            this.pbHelp.Name = "pbHelp";
            this.pbHelp.Size = new Size(19, 20);
            this.pbHelp.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbHelp.TabIndex = 24;
            this.pbHelp.TabStop = false;
            this.pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            this.ttHelp.BackColor = Color.Yellow;
            // 
            // cbEdit
            // 
            this.cbEdit.AutoSize = true;
            this.cbEdit.Location = new Point(436, 9);
            this.cbEdit.Name = "cbEdit";
            this.cbEdit.Size = new Size(15, 14);
            this.cbEdit.TabIndex = 21;
            this.cbEdit.UseVisualStyleBackColor = true;
            this.cbEdit.CheckedChanged += this.cbEdit_CheckedChanged;
            // 
            // lblAttribute
            // 
            this.lblAttribute.AutoSize = true;
            this.lblAttribute.Location = new Point(28, 7);
            this.lblAttribute.Name = "lblAttribute";
            this.lblAttribute.Size = new Size(46, 13);
            this.lblAttribute.TabIndex = 20;
            this.lblAttribute.Text = "Attribute";
            // 
            // gbType
            // 
            this.gbType.Controls.Add(this.rbDist);
            this.gbType.Controls.Add(this.rbSecurity);
            this.gbType.Enabled = false;
            this.gbType.Location = new Point(291, 7);
            this.gbType.Name = "gbType";
            this.gbType.Size = new Size(139, 87);
            this.gbType.TabIndex = 23;
            this.gbType.TabStop = false;
            this.gbType.Text = "Group type";
            // 
            // UCGroupType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pbHelp);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.gbScope);
            this.Controls.Add(this.cbEdit);
            this.Controls.Add(this.lblAttribute);
            this.Name = "UCGroupType";
            this.Size = new Size(471, 99);
            this.gbType.ResumeLayout(false);
            this.gbType.PerformLayout();
            this.gbScope.ResumeLayout(false);
            this.gbScope.PerformLayout();
            ((ISupportInitialize)(this.pbHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Both group boxes start disabled, so the choice can only be changed while editing is
            // ticked.
            this.gbScope.Enabled = gbType.Enabled = cbEdit.Checked;
        }

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadAttribute(ADPropertyParameters attr)
        {
            // Hiding the edit box does not untick it, but while it stays unticked the group boxes
            // stay disabled and NeedUpdate returns false.
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            // The icon only appears for non-blank help text, while the tooltip is set in every
            // case, so a hidden icon simply never shows its tip.
            pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
            ttHelp.SetToolTip(pbHelp, attr.HelpInfo);
            // The value is matched by its text, so it may arrive boxed as any type whose string is
            // the plain integer. Each security value is the matching distribution value with the
            // top bit set, e.g. -2147483648 + 4 = -2147483644 for domain local. Any other value
            // matches no case and leaves the current choice, at first Global and Security from the
            // designer.
            switch (attr.Value.ToString())
            {
                case "-2147483644":
                    {
                        // Buttons in one group box are mutually exclusive, so checking one clears
                        // the others in its box.
                        rbDomainLocal.Checked = true;
                        rbSecurity.Checked = true;
                        break;
                    }
                // The plain value without the top bit means distribution, so only the type box
                // differs from the case above.
                case "4":
                    {
                        rbDomainLocal.Checked = true;
                        rbDist.Checked = true;
                        break;
                    }
                case "-2147483646":
                    {
                        rbGlobal.Checked = true;
                        rbSecurity.Checked = true;
                        break;
                    }
                case "2":
                    {
                        rbGlobal.Checked = true;
                        rbDist.Checked = true;
                        break;
                    }
                case "-2147483640":
                    {
                        rbUniversal.Checked = true;
                        rbSecurity.Checked = true;
                        break;
                    }
                case "8":
                    {
                        rbUniversal.Checked = true;
                        rbDist.Checked = true;
                        break;
                    }
            }
            // Kept so that GetAttributeAsTemp can write the new value back; LoadAttribute must run
            // before that call.
            AttrPar = attr;
        }

        /// <summary>
        /// Builds the value from the checked scope and type buttons, adding the security flag on
        /// top of the scope flag when Security is checked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetGroupTypeAndScope()
        {
            // Only the scope buttons decide the branch; when neither domain local nor global is
            // checked, universal is assumed.
            GroupType result;
            if (rbDomainLocal.Checked)
            {
                result = (rbSecurity.Checked ? (GroupType.DomainLocalGroup | GroupType.SecurityGroup) : GroupType.DomainLocalGroup);
            }
            else if (rbGlobal.Checked)
            {
                result = (rbSecurity.Checked ? (GroupType.GlobalGroup | GroupType.SecurityGroup) : GroupType.GlobalGroup);
            }
            else
            {
                // Also reached if no scope button is checked at all.
                result = (rbSecurity.Checked ? (GroupType.UniversalGroup | GroupType.SecurityGroup) : GroupType.UniversalGroup);
            }
            // Returned as the integer's text, the same form LoadAttribute matches on.
            return ((int)result).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override KeyValuePair<string, object> GetAttribute()
        {
            // The value is passed on as a string, not as an integer.
            return new KeyValuePair<string, object>("grouptype", GetGroupTypeAndScope());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ADPropertyParameters GetAttributeAsTemp()
        {
            // Changes and returns the object passed to LoadAttribute rather than a copy.
            AttrPar.Value = GetAttribute().Value;
            // Throws if LoadAttribute has not run, since AttrPar would not yet be set.
            return AttrPar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool NeedUpdate()
        {
            // Unticked means the loaded value is left untouched, whatever the buttons show.
            return cbEdit.Checked;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Owns ttHelp and is released in Dispose.
        /// </summary>
        private IContainer components;
        private CheckBox cbEdit;
        private Label lblAttribute;
        /// <summary>
        /// Holds rbSecurity and rbDist, so only one type can be checked at a time.
        /// </summary>
        private GroupBox gbType;
        private RadioButton rbDist;
        private RadioButton rbSecurity;
        /// <summary>
        /// Holds the three scope buttons, so only one scope can be checked at a time.
        /// </summary>
        private GroupBox gbScope;
        private RadioButton rbUniversal;
        private RadioButton rbGlobal;
        private RadioButton rbDomainLocal;
        private PictureBox pbHelp;
        private ToolTip ttHelp;

        #endregion Fields
    }
}
