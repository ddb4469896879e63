using System;
using System.Windows.Forms;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// Shows the OU and container tree of the scope, loaded a level at a time, and returns the
    /// chosen node's distinguished name.
    /// </summary>
    public class FormScopePicker : FormBase
    {
        private string _currentScope;
        private bool _isCurrentDomain;

        private TreeView tvScope;
        private Button btnOk;
        private Button btnCancel;

        public string SelectedScope;

        public FormScopePicker(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            if (!string.IsNullOrEmpty(currentScope))
                tvScope.Nodes.Add(currentScope).Nodes.Add(string.Empty);
        }

        private void tvScope_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // A single empty child is the placeholder of a level not loaded yet.
            if (e.Node.Nodes.Count == 1 && string.IsNullOrEmpty(e.Node.Nodes[0].Text))
            {
                e.Node.Nodes.Clear();
                foreach (string dn in ObjectPickerUtilNative.GetOUAndContainerObjPropertiesFromDN(e.Node.Text, _isCurrentDomain, _currentScope))
                    e.Node.Nodes.Add(dn).Nodes.Add(string.Empty);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (tvScope.SelectedNode == null)
                return;
            SelectedScope = tvScope.SelectedNode.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tvScope = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvScope
            // 
            this.tvScope.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvScope.HideSelection = false;
            this.tvScope.Location = new System.Drawing.Point(12, 12);
            this.tvScope.Name = "tvScope";
            this.tvScope.Size = new System.Drawing.Size(396, 300);
            this.tvScope.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvScope_BeforeExpand);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(242, 320);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.Text = "Cancel";
            // 
            // FormScopePicker
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 356);
            this.Controls.Add(this.tvScope);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "FormScopePicker";
            this.Text = "Select scope";
            this.ResumeLayout(false);
        }
    }
}
