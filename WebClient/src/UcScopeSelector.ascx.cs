using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using IADManager;
using CommonLib;

namespace WebClient
{
    public partial class UcScopeSelector : System.Web.UI.UserControl
    {
        public delegate void EventHandler(object sender, EventArgs e);

        public event EventHandler Uc_Click;

        protected void Page_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// A node counts as unloaded while its single child is the blank placeholder, or while it has
        /// none (Mono's view state drops a populate-on-demand node's children), so each branch is
        /// fetched from the service on its first expansion; later expansions leave the loaded
        /// children as they are.
        /// </summary>
        protected void tvObjs_TreeNodeExpanded(object sender, TreeNodeEventArgs e)
        {

            if (e.Node.ChildNodes.Count <= 1)
            {
                if (e.Node.ChildNodes.Count == 0 || string.IsNullOrEmpty(e.Node.ChildNodes[0].Text))
                {
                    e.Node.ChildNodes.Clear();
                    ServiceClient client = (ServiceClient)Session["wcfclient"];
                    // Children are looked up under the expanded node's DN, limited by the scope
                    // saved in the hidden field when the popup opened.
                    DataTable dt = client.AdMgrInterface.GetOUAndContainerObjPropertiesFromDN(e.Node.Value, hfScope.Value);
                    foreach (DataRow row in dt.Rows)
                    {
                        TreeNode node = new TreeNode(row["distinguishedName"].ToString(), row["distinguishedName"].ToString());
                        node.PopulateOnDemand = true;
                        // Each new node gets a blank placeholder child so it shows as expandable
                        // and is loaded on first expansion.
                        node.ChildNodes.Add(new TreeNode());
                        e.Node.ChildNodes.Add(node);
                    }
                }
            }
        }




        public void Show(string scope)
        {
            // Clears any tree left from an earlier opening, so the popup always starts with the
            // given scope as its only root.
            tvObjs.Nodes.Clear();
            hfScope.Value = scope;
            TreeNode scopeTree = new TreeNode(scope, scope);
            scopeTree.PopulateOnDemand = true;
            scopeTree.ChildNodes.Add(new TreeNode());
            tvObjs.Nodes.Add(scopeTree);
            mpePopup.Show();
        }

       

        public string SelectedScope
        {
            get
            {
                // With no node selected, this yields the text of a new empty node rather than
                // null.
                return (tvObjs.SelectedNode != null) ? tvObjs.SelectedNode.Text : new TreeNode(string.Empty).Text;
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (Uc_Click != null)
                Uc_Click(sender, e);
        }
    }
}
