using System;
using System.IO;
using System.Windows.Forms;
using CommonLib;

namespace DesktopClient
{
    /// <summary>
    /// The search settings page: one UCSubSearchSettings per object type, loaded from and saved
    /// to the search settings file the object pickers read.
    /// </summary>
    public class UCMainSearchSettings : FormBase
    {
        private static readonly ObjectType[] types = { ObjectType.User, ObjectType.Group, ObjectType.Computer, ObjectType.Contact };

        private TabControl tabTypes;
        private Button btnSave;
        private Label lblResult;

        public UCMainSearchSettings()
        {
            InitializeComponent();
            SearchSetting settings = SearchSetting.Load();
            foreach (ObjectType type in types)
            {
                TabPage page = new TabPage(type.ToString());
                UCSubSearchSettings sub = new UCSubSearchSettings();
                sub._objectType = type;
                sub.Dock = DockStyle.Fill;
                ObjTypeSearchSetting setting;
                if (settings.searchPars.TryGetValue(type, out setting))
                    sub.SetToUI(setting);
                page.Controls.Add(sub);
                tabTypes.TabPages.Add(page);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SearchSetting settings = new SearchSetting();
            foreach (TabPage page in tabTypes.TabPages)
            {
                ObjTypeSearchSetting setting = (page.Controls[0] as UCSubSearchSettings).GetFromUI();
                // A type with neither columns nor search attributes is left out, as before.
                if (setting.propColList.Count > 0 || setting.propertyWidSearchMode.Count > 0)
                    settings.searchPars[setting.objType] = setting;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(CommonVariables.GetSearchSettingsFilePath));
            File.WriteAllText(CommonVariables.GetSearchSettingsFilePath, SearchSetting.GetXmlStringFromInstance(settings));
            lblResult.Text = "Search settings saved.";
        }

        private void InitializeComponent()
        {
            this.tabTypes = new System.Windows.Forms.TabControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.tabTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabTypes.Location = new System.Drawing.Point(12, 12);
            this.tabTypes.Name = "tabTypes";
            this.tabTypes.Size = new System.Drawing.Size(460, 370);
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(12, 390);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblResult.Location = new System.Drawing.Point(100, 395);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(300, 20);
            // 
            // UCMainSearchSettings
            // 
            this.ClientSize = new System.Drawing.Size(484, 426);
            this.Controls.Add(this.tabTypes);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblResult);
            this.Name = "UCMainSearchSettings";
            this.Text = "Search settings";
            this.ResumeLayout(false);
        }
    }
}
