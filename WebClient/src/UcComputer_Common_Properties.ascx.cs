/*
 * Shows and edits directory properties of one computer inside the Computer_Properties page. Every
 * service call goes through the ServiceClient held in Session["wcfclient"] and scopes to
 * Session["root"], so both must be set before any handler runs. LoadProperties copies a property
 * dictionary into the text boxes and group list. The add and change-manager buttons record in
 * hfAction which field is being edited, then open the page's object selector, whose result arrives
 * in ObjectSelected. Pending edits persist across postbacks in hfChangedFields as an encoded
 * string, which btnApply_Click decodes, extends with the description and sends to the service.
 */
using CommonLib;
using IADManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebClient
{
    public partial class UcComputer_Common_Properties : SystemProperties
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ucObjSelector_Uc_Click(object sender, EventArgs e)
        {
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // ObjectSelected reads this value back after the selector returns, to decide that the
            // picked groups are added to the membership list.
            hfAction.Value = "memberof";
            (this.Page as Computer_Properties).ShowObjectSelector(false, ObjectType.Group, Session["root"].ToString());
        }

        protected void btnChangeMgr_Click(object sender, EventArgs e)
        {
            // Marks the next selection as the manager, which ObjectSelected then converts to
            // distinguished names.
            hfAction.Value = "managedby";
            (this.Page as Computer_Properties).ShowObjectSelector(false, ObjectType.User, Session["root"].ToString());
        }

        public override void LoadProperties(string computerName)
        {
            ServiceClient clnt;
            Dictionary<string, string> properties;

            if (tbSamaccName != null)
            {
                clnt = (ServiceClient)Session["wcfclient"];
                // The dictionary indexer throws KeyNotFoundException if the service omits any of
                // the keys read below.
                properties = clnt.AdMgrInterface.LoadComputerADProperties(computerName, null, Session["root"].ToString(), null);

                tbSamaccName.Text = properties["samaccountname"];
                tbDescription.Text = properties["description"];
                tbDNS.Text = properties["dnshostname"];
                tbDCType.Text = properties["useraccountcontrol"];
                tbOS.Text = properties["operatingsystem"];
                tbServicePack.Text = properties["operatingsystemservicepack"];
                tbVersion.Text = properties["operatingsystemversion"];
                tbManager.Text = properties["managedby"];

                tbCreated.Text = properties["whencreated"];
                tbModified.Text = properties["whenchanged"];
                tbPwdLastSet.Text = properties["pwdlastset"];
                tbLastLogon.Text = properties["lastlogon"];
                tbCanonical.Text = properties["distinguishedname"];
                tbcurrentUSN.Text = properties["usnchanged"];
                tbOriginalUSN.Text = properties["usncreated"];
                tbGuid.Text = properties["objectguid"];
                tbSid.Text = properties["objectsid"];

                // Group names arrive as one semicolon-separated string, and an empty value still
                // yields one empty list item.
                string[] groups = properties["memberof"].Split(';');
                foreach (string group in groups)
                    lbGroups.Items.Add(new ListItem(group, group));

                LoadedOnce = true;
            }
        }

        public override void ObjectSelected(List<String> selectedGuids)
        {
            // Edits accumulate across several selections because the dictionary is rebuilt from
            // the hidden field and written back on every call.
            Dictionary<string, string> changedFields = this.GetDicFromStr(this.hfChangedFields.Value);

            if (hfAction.Value == "managedby")
            {
                ServiceClient clnt = (ServiceClient)Session["wcfclient"];
                tbManager.Text = String.Join(", ", clnt.AdMgrInterface.GetDistNamesFromGuids(selectedGuids, Session["root"].ToString()));
                // Several selected objects are joined with ", " into one manager value that
                // replaces the previous one.
                changedFields["managedby"] = tbManager.Text;
            }
            else if (hfAction.Value == "memberof")
            {
                ServiceClient clnt = (ServiceClient)Session["wcfclient"];
                List<string> grpDistNames = new List<string>();

                // Adds to any pending membership list instead of replacing it, for example pending
                // "A" plus newly selected "B" gives "A;B".
                if (changedFields.ContainsKey("memberof"))
                    grpDistNames = changedFields["memberof"].Split(';').ToList();

                foreach (string distName in clnt.AdMgrInterface.GetDistNamesFromGuids(selectedGuids, Session["root"].ToString()))
                {
                    lbGroups.Items.Add(distName);
                    grpDistNames.Add(distName);
                }
                
                changedFields["memberof"] = String.Join(";", grpDistNames.ToArray());
            }

            hfChangedFields.Value = this.GetStrFromDic(changedFields);
        }

        /// <summary>
        /// Encodes pairs as key$=$value joined by $ASN$, for example {managedby: X, memberof: A;B}
        /// gives "managedby$=$X$ASN$memberof$=$A;B".
        /// </summary>
        private string GetStrFromDic(Dictionary<string, string> dic)
        {
            List<string> dicValues = new List<string>();
            foreach (KeyValuePair<string, string> kp in dic)
                dicValues.Add(String.Format("{0}$=${1}", kp.Key, kp.Value));

            return String.Join("$ASN$", dicValues.ToArray());
        }

        /// <summary>
        /// Inverse of GetStrFromDic; empty segments are dropped, so a pair with an empty value has
        /// one part and is skipped, and only the first part after the key is kept.
        /// </summary>
        private Dictionary<string, string> GetDicFromStr(string str)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string[] paramStrs = str.Split(new string[] { "$ASN$" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string paramStr in paramStrs)
            {
                string[] keyValue = paramStr.Split(new string[] { "$=$" }, StringSplitOptions.RemoveEmptyEntries);
                if (keyValue.Length > 1)
                    result[keyValue[0]] = keyValue[1];
            }

            return result;
        }

        protected void btnApply_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> changedFields = this.GetDicFromStr(hfChangedFields.Value);
            // The description is always sent, whether or not it was edited.
            changedFields["description"] = tbDescription.Text;

            ServiceClient clnt = (ServiceClient)Session["wcfclient"];
            // The target computer comes from the "name" query string value, not from the loaded
            // properties.
            clnt.AdMgrInterface.ApplyComputerChanges(changedFields,
                Request.QueryString["name"], Session["root"].ToString());
        }
    }
}
