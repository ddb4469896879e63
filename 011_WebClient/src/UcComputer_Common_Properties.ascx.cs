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
            hfAction.Value = "memberof";
            (this.Page as Computer_Properties).ShowObjectSelector(false, ObjectType.Group, Session["root"].ToString());
        }

        protected void btnChangeMgr_Click(object sender, EventArgs e)
        {
            hfAction.Value = "managedby";
            (this.Page as Computer_Properties).ShowObjectSelector(false, ObjectType.User, Session["root"].ToString());
        }

        public override void LoadProperties(string computerName)
        {
            ServiceClient clnt;
            Dictionary<string, string> d;

            if (tbSamaccName != null)
            {
                clnt = (ServiceClient)Session["wcfclient"];
                d = clnt.AdMgrInterface.LoadComputerADProperties(computerName, null, Session["root"].ToString(), null);

                tbSamaccName.Text = d["samaccountname"];
                tbDescription.Text = d["description"];
                tbDNS.Text = d["dnshostname"];
                tbDCType.Text = d["useraccountcontrol"];
                tbOS.Text = d["operatingsystem"];
                tbServicePack.Text = d["operatingsystemservicepack"];
                tbVersion.Text = d["operatingsystemversion"];
                tbManager.Text = d["managedby"];

                tbCreated.Text = d["whencreated"];
                tbModified.Text = d["whenchanged"];
                tbPwdLastSet.Text = d["pwdlastset"];
                tbLastLogon.Text = d["lastlogon"];
                tbCanonical.Text = d["distinguishedname"];
                tbcurrentUSN.Text = d["usnchanged"];
                tbOriginalUSN.Text = d["usncreated"];
                tbGuid.Text = d["objectguid"];
                tbSid.Text = d["objectsid"];

                string[] groups = d["memberof"].Split(';');
                foreach (string group in groups)
                    lbGroups.Items.Add(new ListItem(group, group));

                LoadedOnce = true;
            }
        }

        public override void ObjectSelected(List<String> selectedGuids)
        {
            Dictionary<string, string> d = this.GetDicFromStr(this.hfChangedFields.Value);

            if (hfAction.Value == "managedby")
            {
                ServiceClient clnt = (ServiceClient)Session["wcfclient"];
                tbManager.Text = String.Join(", ", clnt.AdMgrInterface.GetDistNamesFromGuids(selectedGuids, Session["root"].ToString()));
                d["managedby"] = tbManager.Text;
            }
            else if (hfAction.Value == "memberof")
            {
                ServiceClient clnt = (ServiceClient)Session["wcfclient"];
                List<string> grpDistNames = new List<string>();

                if (d.ContainsKey("memberof"))
                    grpDistNames = d["memberof"].Split(';').ToList();

                foreach (string distName in clnt.AdMgrInterface.GetDistNamesFromGuids(selectedGuids, Session["root"].ToString()))
                {
                    lbGroups.Items.Add(distName);
                    grpDistNames.Add(distName);
                }
                
                d["memberof"] = String.Join(";", grpDistNames.ToArray());
            }

            hfChangedFields.Value = this.GetStrFromDic(d);
        }

        private string GetStrFromDic(Dictionary<string, string> dic)
        {
            List<string> dicValues = new List<string>();
            foreach (KeyValuePair<string, string> kp in dic)
                dicValues.Add(String.Format("{0}$=${1}", kp.Key, kp.Value));

            return String.Join("$ASN$", dicValues.ToArray());
        }

        private Dictionary<string, string> GetDicFromStr(string str)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            string[] paramStrs = str.Split(new string[] { "$ASN$" }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string x in paramStrs)
            {
                string[] strs = x.Split(new string[] { "$=$" }, StringSplitOptions.RemoveEmptyEntries);
                if (strs.Length > 1)
                    d[strs[0]] = strs[1];
            }

            return d;
        }

        protected void btnApply_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> d = this.GetDicFromStr(hfChangedFields.Value);
            d["description"] = tbDescription.Text;

            ServiceClient clnt = (ServiceClient)Session["wcfclient"];
            clnt.AdMgrInterface.ApplyComputerChanges(d,
                Request.QueryString["name"], Session["root"].ToString());
        }
    }
}
