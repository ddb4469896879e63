using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CommonLib;
using GeneralLib.Install;
using SystemManagement;
using Xunit;

namespace Tests.SystemManagement
{
    // Through 010's classes against the WMI stand-in (stubs/System.Management): this computer is "localhost".
    public class SystemManagementTests
    {
        static MachineConnection Here()
        {
            string message;
            MachineConnection connection = new MachineConnection(ConstString.WmiNamespace, "localhost", out message);
            Assert.Equal(string.Empty, message);
            return connection;
        }

        static Dictionary<string, string> Columns(params string[] names) => names.ToDictionary(n => n);

        static List<string> Column(DataTable table, string name) => table.Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToList();

        [Fact]
        public void ServicesAreListedStoppedAndStarted()
        {
            MachineConnection c = Here();
            ServiceInfo services = new ServiceInfo(c);
            bool stopped = false;
            string message;
            Assert.Contains("Spooler", Column(services.GetAllServicesDetails(Columns("Name", "State"), null, null, ref stopped, out message), "Name"));

            services.StartService("Spooler", c.connectionScope, ConstString.svcFuncQuery); // running again if an earlier run broke off
            Assert.Equal("0", services.StopService("Spooler", c.connectionScope, ConstString.svcFuncQuery));
            Assert.Equal(ServiceState.Stopped, ServiceInfo.GetServiceState("Spooler", c.connectionScope, ConstString.svcFuncQuery));
            Assert.Equal("0", services.StartService("Spooler", c.connectionScope, ConstString.svcFuncQuery));
            Assert.Equal(ServiceState.Running, ServiceInfo.GetServiceState("Spooler", c.connectionScope, ConstString.svcFuncQuery));
        }

        [Fact]
        public void StoppedServiceAndUnknownComputerGiveWmiErrors()
        {
            MachineConnection c = Here();
            Assert.Equal("5", new ServiceInfo(c).StopService("WinRM", c.connectionScope, ConstString.svcFuncQuery));
            Assert.Equal("Path(Not Found)", new ProcessInfo(c).StartProcess("/no/such/program"));

            string message;
            bool stopped = false;
            MachineConnection nowhere = new MachineConnection(ConstString.WmiNamespace, "no-such-pc", out message);
            Assert.Contains("RPC server is unavailable", message);
            Assert.Empty(new ServiceInfo(nowhere).GetAllServicesDetails(Columns("Name"), null, null, ref stopped, out message).Rows);
            Assert.Contains("RPC server is unavailable", message);
        }

        [Fact]
        public void ProcessesAreListedStartedAndKilled()
        {
            // A copy of sleep under a name of its own, so that killing by name ends only this one.
            string name = "sleep" + new Random().Next(10000, 99999);
            string program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program, true);
            ProcessInfo processes = new ProcessInfo(Here());
            bool stopped = false;
            string message;
            try
            {
                Assert.Equal(string.Format("Process '{0} 30' started successfully", program), processes.StartProcess(program + " 30"));
                Assert.Contains(name, Column(processes.RunningProcesses(Columns("Name", "ProcessId"), null, null, ref stopped, out message), "Name"));
                Assert.Equal(name, processes.ProcessProperties(name, Columns("Name"))["Name"]);
                Assert.Equal(string.Format("Process '{0}' stopped successfully", name), processes.KillProcess(name));
                System.Threading.Thread.Sleep(200);
                Assert.DoesNotContain(name, Column(processes.RunningProcesses(Columns("Name"), null, null, ref stopped, out message), "Name"));
            }
            finally { File.Delete(program); }
        }

        [Fact]
        public void SystemInformationIsOneRow()
        {
            DataTable table = new SystemInfo(Here()).GetSystemDetails();
            Assert.Equal(Environment.MachineName, table.Rows[0]["SystemName"]);
            Assert.NotEqual(string.Empty, table.Rows[0]["Caption"]);
            Assert.EndsWith("GB ", (string)table.Rows[0]["TotalPhysicalMemory"]);
        }

        [Fact]
        public void InfoClassesReturnRows()
        {
            MachineConnection c = Here();
            bool stopped = false;
            string message;
            Assert.Contains("/", Column(new DiskspaceInfo(c).GetDiskspaceDetails(Columns("Name", "Size", "FreeSpace"), null, null, ref stopped, out message), "Name"));
            Assert.Contains("PATH", Column(new EnvironmentInfo(c).GetAllEnvironmentVariableDetails(Columns("Name", "VariableValue"), null, null, ref stopped, out message), "Name"));
            Assert.Contains("Tcpip", Column(new DeviceInfo(c).GetDeviceProfiles(Columns("Name", "State"), null, null, ref stopped, out message), "Name"));
            Assert.Contains("C$", Column(new ShareInfo(c).GetShareProfiles(Columns("Name", "Path"), null, null, ref stopped, out message), "Name"));
            Assert.Equal(new[] { "jsmith", "Administrator" }, Column(new SessionsInfo(c).GetSessionDetails(Columns("Name", "LogonType"), "localhost", null, null, ref stopped, out message), "Name"));
        }
    }
}
