using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using SELNELIAUtil;

namespace DesktopClient
{
    /// <summary>
    /// The scope page: lists the managed scopes of CommonSettings.xml, adds, edits, deletes and
    /// tests one (ServiceHelperUtilNative.CheckScopeStatus), and refreshes the main window's scope
    /// list after a change.
    /// </summary>
    public class UCScopeManagement : FormBase
    {
        private string _currentScope;
        private bool _isCurrentDomain;
        private CommonSettings _settings;

        private ListBox lstScopes;
        private TextBox tbDomain;
        private TextBox tbScope;
        private TextBox tbUser;
        private TextBox tbPassword;
        private TextBox tbControllers;
        private Button btnNew;
        private Button btnSave;
        private Button btnDelete;
        private Button btnTest;
        private Label lblResult;

        public UCScopeManagement(string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            LoadList();
        }

        private void LoadList()
        {
            _settings = CommonSettings.ConvertXmlToClass(ServiceHelperUtilNative.LoadSettings(ConstString.CommonSettingsXmlFileName));
            lstScopes.Items.Clear();
            foreach (string scope in _settings.Scopes.Keys)
                lstScopes.Items.Add(scope);
        }

        private void lstScopes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScopeManagement scope;
            if (lstScopes.SelectedItem == null || !_settings.Scopes.TryGetValue(lstScopes.SelectedItem.ToString(), out scope))
                return;
            tbDomain.Text = scope.DomainName;
            tbScope.Text = scope.Scope;
            tbUser.Text = scope.Username;
            tbPassword.Text = scope.Password;
            tbControllers.Text = scope.DomainControllers == null ? string.Empty : string.Join(",", scope.DomainControllers.ToArray());
        }

        private ScopeManagement GetFromUI()
        {
            ScopeManagement scope = new ScopeManagement();
            scope.DomainName = tbDomain.Text.Trim();
            scope.Scope = tbScope.Text.Trim();
            scope.Username = tbUser.Text.Trim();
            scope.Password = tbPassword.Text;
            scope.DomainControllers = tbControllers.Text.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
            scope.ManagedAdmins = new FeatureManagement();
            return scope;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            lstScopes.ClearSelected();
            foreach (TextBox textBox in new TextBox[] { tbDomain, tbScope, tbUser, tbPassword, tbControllers })
                textBox.Text = string.Empty;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ScopeManagement scope = GetFromUI();
            if (string.IsNullOrEmpty(scope.DomainName) || string.IsNullOrEmpty(scope.Scope))
            {
                lblResult.Text = "Please enter the domain and the scope.";
                return;
            }
            ScopeManagement old;
            if (_settings.Scopes.TryGetValue(scope.Scope, out old) && old.ManagedAdmins != null)
                scope.ManagedAdmins = old.ManagedAdmins;
            if (lstScopes.SelectedItem != null)
                _settings.Scopes.Remove(lstScopes.SelectedItem.ToString());
            _settings.Scopes[scope.Scope] = scope;
            SaveAndRefresh("Scope saved.");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lstScopes.SelectedItem == null)
                return;
            if (DialogResult.OK != MessageBox.Show("Are you sure to delete the scope?", CommonVariables.ApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                return;
            _settings.Scopes.Remove(lstScopes.SelectedItem.ToString());
            SaveAndRefresh("Scope deleted.");
        }

        private void SaveAndRefresh(string result)
        {
            foreach (ScopeManagement scope in _settings.Scopes.Values)
            {
                if (scope.DomainControllers == null)
                    scope.DomainControllers = new List<string>();
                if (scope.ManagedAdmins == null)
                    scope.ManagedAdmins = new FeatureManagement();
            }
            lblResult.Text = ServiceHelperUtilNative.SaveSettings(_settings.ConvertClassObjToXml(), ConstString.CommonSettingsXmlFileName) ? result : "The settings could not be saved.";
            LoadList();
            // The main window's scope list is read from the same file.
            Control control = Parent;
            while (control != null && !(control is FormMain))
                control = control.Parent;
            if (control != null)
            {
                FormMain.DicLicenseStatus = ADActionUtilNative.ValidateLicenses();
                (control as FormMain).LoadScopes();
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            string message = "Please enter the domain controllers.";
            ScopeManagement scope = GetFromUI();
            // The domain controller that last answered for a scope is remembered and not bound
            // again; the test binds with what is entered now.
            SELNELIAService.ObjectPickerUtil.ScopesWithConnectedDC.Remove(scope.Scope.ToLower());
            bool connected = scope.DomainControllers.Count > 0 && ServiceHelperUtilNative.CheckScopeStatus(scope, null, out message);
            lblResult.Text = connected ? "Connected to the scope." : string.Format("Not connected: {0}", message);
        }

        private static Label NewLabel(string text, int top)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(250, top + 3);
            label.Text = text;
            return label;
        }

        private static TextBox NewTextBox(int top)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new System.Drawing.Point(380, top);
            textBox.Size = new System.Drawing.Size(260, 20);
            return textBox;
        }

        private static Button NewButton(string text, int left, int top)
        {
            Button button = new Button();
            button.Location = new System.Drawing.Point(left, top);
            button.Size = new System.Drawing.Size(80, 26);
            button.Text = text;
            return button;
        }

        private void InitializeComponent()
        {
            this.lstScopes = new System.Windows.Forms.ListBox();
            this.lstScopes.Location = new System.Drawing.Point(12, 12);
            this.lstScopes.Size = new System.Drawing.Size(226, 200);
            this.lstScopes.SelectedIndexChanged += new System.EventHandler(this.lstScopes_SelectedIndexChanged);
            this.tbDomain = NewTextBox(12);
            this.tbScope = NewTextBox(40);
            this.tbUser = NewTextBox(68);
            this.tbPassword = NewTextBox(96);
            this.tbPassword.PasswordChar = '*';
            this.tbControllers = NewTextBox(124);
            this.btnNew = NewButton("New", 380, 156);
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSave = NewButton("Save", 466, 156);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnDelete = NewButton("Delete", 552, 156);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnTest = NewButton("Test", 380, 188);
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            this.lblResult = new System.Windows.Forms.Label();
            this.lblResult.Location = new System.Drawing.Point(12, 222);
            this.lblResult.Size = new System.Drawing.Size(628, 40);
            this.SuspendLayout();
            // 
            // UCScopeManagement
            // 
            this.ClientSize = new System.Drawing.Size(660, 270);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lstScopes, NewLabel("Domain", 12), this.tbDomain, NewLabel("Scope (DN)", 40), this.tbScope,
            NewLabel("Account", 68), this.tbUser, NewLabel("Password", 96), this.tbPassword,
            NewLabel("Domain controllers", 124), this.tbControllers, this.btnNew, this.btnSave, this.btnDelete,
            this.btnTest, this.lblResult});
            this.Name = "UCScopeManagement";
            this.Text = "Scope management";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
