/*
 * User control that wraps a modal popup; Show opens the popup from server code through the
 * ModalPopupExtender, and Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GeneralLib;
using CommonLib;
using IADManager;

namespace WebClient
{
    public partial class Uc_Add_To_Group : System.Web.UI.UserControl
    {
        public delegate void EventHandler(object sender, EventArgs e);
        public event EventHandler Click;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        public void Show()
        {
            mpePopup.Show();

        }
    }
}
