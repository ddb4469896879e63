/*
 * Shows one user-valued attribute as a row and lets it be edited. LoadAttribute fills the label,
 * read-only text box and help icon from the parameters and keeps them as AttrPar. Ticking the edit
 * box enables Select and Clear; Select opens a user-only picker using the constructor's scope and
 * domain flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DesktopClient
{
    public partial class UCUser : AttributeBase
    {
        /// <summary>
        /// The scope the user picker searches.
        /// </summary>
        private string _currentScope;
        /// <summary>
        /// Passed with the scope to the picker on each Select click.
        /// </summary>
        private bool _isCurrentDomain;

        public UCUser(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
        }

        #region Вспомогательные методы
        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            btnClear.Enabled = cbEdit.Checked;
            btnSelect.Enabled = cbEdit.Checked;
        }
        #endregion
        #region Методы Override

        public override void LoadAttribute(CommonLib.ADPropertyParameters attr)
        {
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            tbValue.Text = attr.Value.ToString();
            lblHelp.Text = attr.HelpInfo;
            pbHelp.Visible = !string.IsNullOrWhiteSpace(attr.HelpInfo);
            ttHelp.SetToolTip(pbHelp, attr.HelpInfo);
            AttrPar = attr;
        }

        public override KeyValuePair<string, object> GetAttribute()
        {
            // An empty key marks the value as unchanged; AttrPar is read only when the edit box is
            // ticked.
            return new KeyValuePair<string, object>(NeedUpdate() ? AttrPar.LdapName : string.Empty,
                tbValue.Text);
        }

        public override CommonLib.ADPropertyParameters GetAttributeAsTemp()
        {
            // Writes the current text into the object LoadAttribute stored and returns that same
            // object.
            AttrPar.Value = GetAttribute().Value;
            return AttrPar;
        }

        public override bool NeedUpdate()
        {
            return cbEdit.Checked;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            tbValue.Text = string.Empty;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            FormObjectPicker form = new FormObjectPicker(
            new CommonLib.ObjectType[]
            {
                CommonLib.ObjectType.User
            },
            false, _currentScope, _isCurrentDomain);
            // Cancelling leaves the text as it was.
            if (DialogResult.OK != form.ShowDialog())
                return;
            // Two picked objects become "first, second" in the text box.
            tbValue.Text = String.Join(", ", form.SelectedObjects.ToArray());
        }
        #endregion
    }
}
