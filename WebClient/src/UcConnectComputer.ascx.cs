/*
 * Declares the controls of a user control for naming a computer and entering a user name and
 * password, laid out in update panels with an AJAX Control Toolkit modal popup extender and OK,
 * Cancel and select buttons. The code-behind itself only holds these control fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebClient
{
    public class UcConnectComputer : System.Web.UI.UserControl
    {
        protected System.Web.UI.UpdatePanel UpdatePanel1;

        protected System.Web.UI.WebControls.Panel pnlMain;

        protected System.Web.UI.WebControls.Label lblTitle;

        protected System.Web.UI.UpdatePanel upTrig;

        protected System.Web.UI.WebControls.TextBox tbComputer;

        protected System.Web.UI.WebControls.Button btnSelectComp;

        protected System.Web.UI.WebControls.TextBox tbUser;

        protected System.Web.UI.WebControls.TextBox tbPassword;

        protected System.Web.UI.WebControls.Button btnOK;

        protected System.Web.UI.WebControls.Button btnCancel;

        protected AjaxControlToolkit.ModalPopupExtender mpePopup;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;

        /// <summary>
        /// Page_Load is empty, so this class sets or reads none of its fields on any request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
