/*
 * Holds the install folder, uninstall mode and progress form passed to Uninstall.
 */
using System.Windows.Forms;

using CommonLib;

namespace DrabeRel
{
    public class UninstallerPars
    {
        public string InstallPath;
        public CommonLib.InstallMode SetupMode;
        public System.Windows.Forms.Form ProgressForm;
    }
}
