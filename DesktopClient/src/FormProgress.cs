using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopClient
{
    /// <summary>
    /// Shows the progress of a long task: a line of text, a bar and, once ShowStop is set, a Stop
    /// button. Stop closes the form with DialogResult.OK, which the callers read as a stop
    /// request; Stop() and Close() end it with Cancel when the task has finished by itself.
    /// </summary>
    public class FormProgress : FormBase
    {
        private Control _parentControl;

        private Panel pnlCenter;
        private Label lblProgress;
        private ASNProgressBar pbProgress;
        private Button btnStop;

        public FormProgress(string progressText, bool showStop)
        {
            InitializeComponent();
            lblProgress.Text = progressText;
            btnStop.Visible = showStop;
        }

        /// <summary>
        /// The form is placed over the given control each time it is shown.
        /// </summary>
        public FormProgress(Control parentControl, string progressText, bool showStop)
            : this(progressText, showStop)
        {
            _parentControl = parentControl;
            StartPosition = FormStartPosition.Manual;
        }

        public string SetProgressText
        {
            set
            {
                lblProgress.Text = value;
            }
        }

        public bool ShowStop
        {
            set
            {
                btnStop.Visible = value;
            }
        }

        public int SetProgressMax
        {
            set
            {
                pbProgress.Maximum = Math.Max(value, 1);
            }
        }

        /// <summary>
        /// Moves the bar one step, up to its maximum.
        /// </summary>
        public void UpdateProgress()
        {
            if (pbProgress.Value < pbProgress.Maximum)
                pbProgress.Value++;
        }

        /// <summary>
        /// Ends the progress when the task has finished; the dialog returns Cancel, not the OK of
        /// the Stop button.
        /// </summary>
        public void Stop()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && _parentControl != null && !_parentControl.IsDisposed)
            {
                Rectangle bounds = _parentControl.RectangleToScreen(_parentControl.ClientRectangle);
                Location = new Point(bounds.X + (bounds.Width - Width) / 2, bounds.Y + (bounds.Height - Height) / 2);
            }
            base.OnVisibleChanged(e);
        }

        private void InitializeComponent()
        {
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbProgress = new DesktopClient.ASNProgressBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.pnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlCenter.Controls.Add(this.btnStop);
            this.pnlCenter.Controls.Add(this.pbProgress);
            this.pnlCenter.Controls.Add(this.lblProgress);
            this.pnlCenter.Location = new System.Drawing.Point(10, 10);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(380, 100);
            // 
            // lblProgress
            // 
            this.lblProgress.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblProgress.Location = new System.Drawing.Point(0, 5);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(380, 30);
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(10, 40);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(360, 16);
            // 
            // btnStop
            // 
            this.btnStop.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnStop.Location = new System.Drawing.Point(150, 66);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 26);
            this.btnStop.Text = "Stop";
            // 
            // FormProgress
            // 
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCenter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormProgress";
            this.ShowInTaskbar = false;
            this.Text = "Progress";
            this.pnlCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
