namespace DesktopClient
{

    public partial class UCUser
    {
        #region Constructor\Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tbValue = new System.Windows.Forms.TextBox();
            lblAttribute = new System.Windows.Forms.Label();
            cbEdit = new System.Windows.Forms.CheckBox();
            lblHelp = new System.Windows.Forms.Label();
            btnSelect = new System.Windows.Forms.Button();
            btnClear = new System.Windows.Forms.Button();
            pbHelp = new System.Windows.Forms.PictureBox();
            ttHelp = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).BeginInit();
            SuspendLayout();
            // 
            // tbValue
            // 
            tbValue.Location = new System.Drawing.Point(151, 7);
            tbValue.Name = "tbValue";
            tbValue.ReadOnly = true;
            tbValue.Size = new System.Drawing.Size(317, 20);
            tbValue.TabIndex = 5;
            // 
            // lblAttribute
            // 
            lblAttribute.AutoSize = true;
            lblAttribute.Location = new System.Drawing.Point(28, 9);
            lblAttribute.Name = "lblAttribute";
            lblAttribute.Size = new System.Drawing.Size(46, 13);
            lblAttribute.TabIndex = 4;
            lblAttribute.Text = "Attribute";
            // 
            // cbEdit
            // 
            cbEdit.AutoSize = true;
            cbEdit.UseVisualStyleBackColor = true;
            cbEdit.Location = new System.Drawing.Point(474, 10);
            cbEdit.Name = "cbEdit";
            cbEdit.Size = new System.Drawing.Size(15, 14);
            cbEdit.TabIndex = 7;
            cbEdit.CheckedChanged += cbEdit_CheckedChanged;
            // 
            // lblHelp
            // 
            lblHelp.AutoSize = true;
            lblHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            lblHelp.ForeColor = System.Drawing.Color.RoyalBlue;
            lblHelp.Location = new System.Drawing.Point(148, 66);
            lblHelp.Name = "lblHelp";
            lblHelp.Size = new System.Drawing.Size(164, 13);
            lblHelp.TabIndex = 6;
            lblHelp.Text = "This is help text for this attribute...";
            // 
            // btnSelect
            // 
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Location = new System.Drawing.Point(151, 33);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new System.Drawing.Size(75, 23);
            btnSelect.TabIndex = 8;
            btnSelect.Click += btnSelect_Click;
            btnSelect.Enabled = false;
            btnSelect.Text = "Select...";
            // 
            // btnClear
            // 
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Location = new System.Drawing.Point(232, 33);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(75, 23);
            btnClear.TabIndex = 9;
            btnClear.Click += btnClear_Click;
            btnClear.Enabled = false;
            btnClear.Text = "Clear";
            // 
            // pbHelp
            // 
            pbHelp.Image = global::DesktopClient.Properties.Resources.help_copy;
            pbHelp.Location = new System.Drawing.Point(3, 7);
            pbHelp.Name = "pbHelp";
            pbHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pbHelp.Size = new System.Drawing.Size(19, 20);
            pbHelp.TabIndex = 10;
            pbHelp.TabStop = false;
            pbHelp.Visible = false;
            // 
            // ttHelp
            // 
            ttHelp.IsBalloon = true;
            ttHelp.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // UCUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(pbHelp);
            this.Controls.Add(btnClear);
            this.Controls.Add(btnSelect);
            this.Controls.Add(cbEdit);
            this.Controls.Add(lblHelp);
            this.Controls.Add(tbValue);
            this.Controls.Add(lblAttribute);
            this.Name = "UCUser";
            this.Size = new System.Drawing.Size(499, 87);
            ((System.ComponentModel.ISupportInitialize)(pbHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbEdit;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Label lblAttribute;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.PictureBox pbHelp;
        private System.Windows.Forms.ToolTip ttHelp;
    }
}
#pragma warning restore CS1591 // Отсутствует комментарий XML для открытого видимого типа или члена
