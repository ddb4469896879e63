using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CommonLib;

[assembly: InternalsVisibleTo("Tests")]

namespace DrabeRel
{
    public static class Program
    {
        /// <summary>
        /// The installers' shortcuts pass "Service" or "Client"; any other argument uninstalls nothing.
        /// The install path is this program's folder, where the installers copy it.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            InstallMode mode;
            UninstallerPars pars = new UninstallerPars();
            pars.InstallPath = Application.StartupPath;
            pars.SetupMode = args.Length > 0 && Enum.TryParse(args[0], true, out mode) ? mode : InstallMode.Both;

            Application.EnableVisualStyles();
            Application.Run(new FormProgress(pars));
        }
    }
}
