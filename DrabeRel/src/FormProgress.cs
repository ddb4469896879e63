using System;
using System.Threading;
using System.Windows.Forms;
using CommonLib;

namespace DrabeRel
{
    /// <summary>
    /// Runs UninstallUtil.Uninstall off the UI thread and shows each step it reports, then the
    /// outcome: the last step, or the message of what stopped it.
    /// </summary>
    public class FormProgress : FormBase
    {
        private readonly UninstallerPars pars;
        private readonly Label lblStep;
        private readonly ProgressBar pbSteps;
        private readonly Button btnClose;

        public FormProgress(UninstallerPars pars)
        {
            this.pars = pars;
            Text = "Uninstall";
            lblStep = new Label { Dock = DockStyle.Top, Height = 60 };
            pbSteps = new ProgressBar { Dock = DockStyle.Top, Maximum = (pars.SetupMode == InstallMode.Service ? UninstallUtil.serviceSteps : UninstallUtil.clientSteps).Length - 1 };
            btnClose = new Button { Dock = DockStyle.Bottom, Text = "Close", Enabled = false };
            btnClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { pbSteps, lblStep, btnClose });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            pars.ProgressForm = this;
            UninstallUtil.updateProgress = UpdateProgress;
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            string error = null;
            try
            {
                UninstallUtil.Uninstall(pars);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            Invoke((MethodInvoker)delegate
            {
                if (error != null)
                    UpdateProgress(pbSteps.Value, error);
                btnClose.Enabled = true;
            });
        }

        private void UpdateProgress(int step, string text)
        {
            pbSteps.Value = Math.Min(step, pbSteps.Maximum);
            lblStep.Text = text;
            Console.WriteLine(text);
        }
    }
}
