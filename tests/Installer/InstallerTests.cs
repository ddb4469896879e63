using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ADNMWebClientInstaller;
using CommonLib;
using DrabeRel;
using Xunit;

namespace Tests.Installer
{
    public class InstallerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "adnm-installer-" + Guid.NewGuid().ToString("N"));
        readonly string cwd = Environment.CurrentDirectory;
        readonly string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public InstallerTests()
        {
            Directory.CreateDirectory(dir);
            // The installer reads ClientFiles.zip from the current folder; the IIS stand-in keeps its sites under this one.
            Environment.CurrentDirectory = dir;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(dir, "config"));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = cwd;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Directory.Delete(dir, true);
        }

        static InstallerPars Pars(string path)
        {
            return new InstallerPars { ClientInstallPath = path, ServerName = "localhost", ServiceTcpPort = 8884, SiteName = "ADNM Test", SitePort = 8181, AppPoolName = "AdnmTestPool", IISVersion = 10 };
        }

        [Fact]
        public void InstallClientWithoutClientFilesZipInstallsNothing()
        {
            InstallerPars pars = Pars(dir);

            Assert.Throws<FileNotFoundException>(() => WebInstallUtil.InstallClient(pars));
            Assert.False(File.Exists(Path.Combine(pars.ClientInstallPath, "ClientSettings.xml")));
            Assert.False(Directory.Exists(Path.Combine(dir, "config")));
        }

        [Fact]
        public void UninstallClientRemovesTheClientFilesStepByStep()
        {
            string install = Path.Combine(dir, "ClientFiles");
            Directory.CreateDirectory(install);
            new ClientSettings { SiteId = 4242, AppPoolName = "AdnmTestPool" }.Save(Path.Combine(install, "ClientSettings.xml"));
            List<string> steps = new List<string>();
            using (Form form = new Form())
            {
                IntPtr handle = form.Handle; // Invoke needs the window handle
                UninstallUtil.updateProgress = (step, text) => steps.Add(text);

                UninstallUtil.Uninstall(new UninstallerPars { InstallPath = install, SetupMode = InstallMode.Client, ProgressForm = form });
            }

            Assert.False(Directory.Exists(install));
            Assert.Equal(UninstallUtil.clientSteps, steps.GetRange(1, steps.Count - 1));
        }
    }
}
