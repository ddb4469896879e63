/*
 * Shows a semicolon-separated attribute value as a checked list and lets the user edit it once the
 * edit box is ticked. LoadAttribute fills the list and keeps the parameters in AttrPar. The Add
 * button opens a group picker and appends the chosen names, and the Remove button deletes the
 * selected rows. GetAttribute encodes every row with its check state for saving, and
 * GetAttributeAsTemp writes that encoding back into AttrPar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using System.DirectoryServices;

namespace DesktopClient
{
    public partial class UCGroups : AttributeBase
    {
        /// <summary>
        /// The scope and domain flag are passed unchanged to the object picker in btnAdd_Click.
        /// </summary>
        string _currentScope;
        bool _isCurrentDomain;

        public UCGroups(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
        }

        /// <summary>
        /// The list and both buttons start disabled in the designer and follow this box, so nothing
        /// can be edited until it is ticked.
        /// </summary>
        private void cbEdit_CheckedChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = cbEdit.Checked;
            btnAdd.Enabled = cbEdit.Checked;
            clbVals.Enabled = cbEdit.Checked;
        }

        public override void LoadAttribute(ADPropertyParameters attr)
        {
            string s;
            string[] res;
            cbEdit.Visible = attr.Editable;
            lblAttribute.Text = attr.DisplayName;
            lblHelp.Text = attr.HelpInfo;
            // Blank pieces are skipped, so "A;;B" yields two checked items, A and B; items are
            // appended to whatever the list already holds.
            res = attr.Value.ToString().Split(';');
            for (int i = 0; i < res.Length; i++)
            {
                s = res[i];
                if (string.IsNullOrWhiteSpace(s))
                    continue;
                clbVals.Items.Add(s, true);
            }
            // GetAttribute and GetAttributeAsTemp read AttrPar, so LoadAttribute must run before
            // them.
            AttrPar = attr;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {

            FormObjectPicker pickGroup;
            ObjectType[] option = new ObjectType[1];
            
            option[0] = ObjectType.Group;
        

            pickGroup = new FormObjectPicker(option, 
                true,this._currentScope,_isCurrentDomain);

            // On cancel the list is left unchanged.
            if (DialogResult.OK != FormBase.ShowChildDialog(this.ParentForm, pickGroup))
                return;
            // iterate the chosen names and insert them to the list box.
            foreach(string st in pickGroup.SelectedObjects)
            {
                // A name already in the list is skipped, so it is not repeated and its check state
                // is kept.
                if (this.clbVals.Items.Contains(st))
                    continue;
                this.clbVals.Items.Add(st,true);
            }
        }

        public override System.Collections.Generic.KeyValuePair<string, object> GetAttribute()
        {
            List<string> lstResults;
            
            lstResults = new List<string>();
            // Each item is prefixed by its check state, "<" if checked and ">" if not, and the
            // items are joined with "; ", e.g. "<A; >B".
            for (int i = 0; i < clbVals.Items.Count; i++)
            {
                if (clbVals.CheckedIndices.Contains(i))
                    lstResults.Add("<" + clbVals.Items[i].ToString());
                else
                    lstResults.Add(">" + clbVals.Items[i].ToString());
            }

            // The key is empty unless the edit box is ticked.
            return new KeyValuePair<string, object>(NeedUpdate() ? AttrPar.LdapName : string.Empty,
                string.Join("; ", lstResults.ToArray()));
        }

        public override bool NeedUpdate()
        {
            return cbEdit.Checked;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (clbVals.SelectedItem == null)
                return;
            // The selection is copied first because removing from Items changes SelectedItems
            // while it is being walked.
            foreach (object s in clbVals.SelectedItems.Cast<object>().ToList())
            {
                clbVals.Items.Remove(s);
            }
        }

        public override ADPropertyParameters GetAttributeAsTemp()
        {
            // AttrPar.Value now holds the prefixed, "; "-joined form rather than the value as
            // loaded.
            AttrPar.Value = GetAttribute().Value;
            return AttrPar;
        }
    }


}
