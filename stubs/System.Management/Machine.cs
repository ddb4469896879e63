// Stand-in for WMI on the managed computers (part of the System.Management stand-in, see Management.cs).
// One computer = one file machines/<computer>.xml beside this assembly: each element is an instance of the WMI
// class it is named after, its attributes the properties (repeated child elements make a string array).
// This computer (".", "localhost", 127.0.0.1, its own name) uses <its name>.xml, else localhost.xml, and reads
// Win32_Process, Win32_Environment, Win32_LogicalDisk, Win32_OperatingSystem, Win32_ComputerSystem and
// Win32_Processor live through .NET. The service and share methods change the file and answer WMI's codes.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
    internal class Machine
    {
        static readonly string[] ChangeParameters = { "DisplayName", "PathName", "ServiceType", "ErrorControl", "StartMode", "DesktopInteract",
            "StartName", "StartPassword", "LoadOrderGroup", "LoadOrderGroupDependencies", "ServiceDependencies" };

        readonly string file;
        readonly bool local;
        readonly XDocument doc;

        Machine(string file, bool local)
        {
            this.file = file;
            this.local = local;
            doc = XDocument.Load(file);
        }

        internal static Machine Open(string server)
        {
            bool local = server == "." || server == string.Empty || server.Equals("localhost", StringComparison.OrdinalIgnoreCase)
                || server == "127.0.0.1" || server.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            string file = Find(local ? Environment.MachineName : server) ?? (local ? Find("localhost") : null);
            if (file == null)
                throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
            return new Machine(file, local);
        }

        static string Find(string computer)
        {
            // CodeBase, not Location: test runners and ASP.NET run a shadow copy of the assembly.
            string dir = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Machine).Assembly.CodeBase).LocalPath), "machines");
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, "*.xml").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(computer, StringComparison.OrdinalIgnoreCase));
        }

        internal static string[] ParameterNames(string method)
        {
            return method == "Change" ? ChangeParameters : new string[0];
        }

        internal List<ManagementObject> Query(string wql)
        {
            RegexOptions ri = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            Match m = Regex.Match(wql, @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$", ri);
            if (m.Success)
            {
                Where where = m.Groups[3].Success ? new Where(m.Groups[3].Value) : null;
                string[] select = m.Groups[1].Value.Trim() == "*" ? null : m.Groups[1].Value.Split(',').Select(s => s.Trim()).ToArray();
                return Instances(m.Groups[2].Value).Where(o => where == null || where.Test(o)).Select(o => select == null ? o : Only(o, select)).ToList();
            }
            // ASSOCIATORS OF {Class.Key=Value} WHERE AssocClass=X Role=Y: the objects at the other end of X's instances where the given one plays Y.
            m = Regex.Match(wql, @"^\s*ASSOCIATORS\s+OF\s+\{(.+?)\}\s+WHERE\s+AssocClass\s*=\s*(\w+)\s+Role\s*=\s*(Antecedent|Dependent)\s*$", ri);
            if (!m.Success) throw new ManagementException("Invalid query");
            string role = m.Groups[3].Value.Equals("Dependent", StringComparison.OrdinalIgnoreCase) ? "Dependent" : "Antecedent";
            string other = role == "Dependent" ? "Antecedent" : "Dependent";
            string[] of = ParsePath(m.Groups[1].Value);
            List<ManagementObject> result = new List<ManagementObject>();
            foreach (XElement assoc in Elements(m.Groups[2].Value))
            {
                string[] end = ParsePath((string)assoc.Attribute(role));
                string[] target = ParsePath((string)assoc.Attribute(other));
                if (end != null && target != null && end.SequenceEqual(of, StringComparer.OrdinalIgnoreCase))
                    result.AddRange(Instances(target[0]).Where(o => target[2].Equals(Convert.ToString(Get(o, target[1]), CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)));
            }
            return result;
        }

        // "Win32_Service.Name='x'" gives { class, key, value }.
        static string[] ParsePath(string path)
        {
            Match m = Regex.Match(path ?? string.Empty, @"^\s*(\w+)\.(\w+)\s*=\s*(.*?)\s*$", RegexOptions.Singleline);
            return m.Success ? new[] { m.Groups[1].Value, m.Groups[2].Value, Unquote(m.Groups[3].Value) } : null;
        }

        internal static string Unquote(string literal)
        {
            if (literal.Length >= 2 && (literal[0] == '\'' || literal[0] == '"'))
                literal = Regex.Replace(literal.Substring(1, literal.Length - 2), @"\\(.)", "$1");
            return literal;
        }

        static object Get(ManagementObject o, string name)
        {
            object value;
            o.full.TryGetValue(name, out value);
            return value;
        }

        static ManagementObject Only(ManagementObject o, string[] select)
        {
            ManagementObject copy = new ManagementObject { machine = o.machine, className = o.className, element = o.element, full = o.full };
            foreach (string name in select) copy.values[name] = Get(o, name);
            return copy;
        }

        IEnumerable<XElement> Elements(string className)
        {
            return doc.Root.Elements().Where(e => e.Name.LocalName.Equals(className, StringComparison.OrdinalIgnoreCase));
        }

        List<ManagementObject> Instances(string className)
        {
            if (local)
            {
                switch (className.ToLowerInvariant())
                {
                    case "win32_process": return Processes();
                    case "win32_environment":
                        return Environment.GetEnvironmentVariables().Cast<DictionaryEntry>().Select(v => Live("Win32_Environment", "Name", v.Key,
                            "VariableValue", v.Value, "UserName", Environment.UserName, "SystemVariable", false)).ToList();
                    case "win32_logicaldisk": return Disks();
                    case "win32_operatingsystem":
                        return new List<ManagementObject> { Live(className, "Caption", Environment.OSVersion.VersionString, "Version", Environment.OSVersion.Version.ToString(),
                            "CSDVersion", Environment.OSVersion.ServicePack, "OSArchitecture", Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", "CSName", Environment.MachineName) };
                    case "win32_computersystem":
                        return new List<ManagementObject> { Live(className, "Name", Environment.MachineName, "Domain", Environment.UserDomainName,
                            "TotalPhysicalMemory", Try(() => ulong.Parse(ProcLine("/proc/meminfo", "MemTotal").Split(' ')[0]) * 1024),
                            "NumberOfLogicalProcessors", Environment.ProcessorCount, "UserName", Environment.UserName) };
                    case "win32_processor":
                        return new List<ManagementObject> { Live(className, "DeviceID", "CPU0", "Name", Try(() => ProcLine("/proc/cpuinfo", "model name")) ?? RuntimeInformation.OSArchitecture.ToString(),
                            "SystemName", Environment.MachineName, "NumberOfLogicalProcessors", Environment.ProcessorCount) };
                }
            }
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (XElement e in Elements(className))
            {
                ManagementObject o = new ManagementObject { machine = this, className = e.Name.LocalName, element = e };
                foreach (XAttribute a in e.Attributes()) o.values[a.Name.LocalName] = a.Value;
                foreach (IGrouping<XName, XElement> g in e.Elements().GroupBy(c => c.Name)) o.values[g.Key.LocalName] = g.Select(c => c.Value).ToArray();
                list.Add(o);
            }
            return list;
        }

        ManagementObject Live(string className, params object[] pairs)
        {
            ManagementObject o = new ManagementObject { machine = this, className = className };
            for (int i = 0; i < pairs.Length; i += 2) o.values[(string)pairs[i]] = pairs[i + 1];
            return o;
        }

        static object Try(Func<object> read)
        {
            try { return read(); }
            catch (Exception) { return null; }
        }

        // The value of "key : value" in a /proc file.
        static string ProcLine(string path, string key)
        {
            string line = File.ReadAllLines(path).First(l => l.StartsWith(key));
            return line.Substring(line.IndexOf(':') + 1).Trim();
        }

        List<ManagementObject> Processes()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (Process p in Process.GetProcesses())
            {
                object name = Try(() => p.ProcessName);
                if (name == null) continue; // ended meanwhile
                list.Add(Live("Win32_Process", "Name", name, "Caption", name, "ProcessId", p.Id, "ThreadCount", Try(() => p.Threads.Count),
                    "WorkingSetSize", Try(() => p.WorkingSet64), "Priority", Try(() => p.BasePriority), "CreationDate", Try(() => WmiDate(p.StartTime))));
            }
            return list;
        }

        List<ManagementObject> Disks()
        {
            List<ManagementObject> list = new List<ManagementObject>();
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                object size = Try(() => d.TotalSize);
                if (size == null || (long)size == 0) continue; // not ready, or a kernel file system such as /proc
                list.Add(Live("Win32_LogicalDisk", "DeviceID", d.Name, "Name", d.Name, "FileSystem", d.DriveFormat, "Size", size,
                    "FreeSpace", d.TotalFreeSpace, "VolumeName", Try(() => d.VolumeLabel), "DriveType", (uint)d.DriveType));
            }
            return list;
        }

        static string WmiDate(DateTime time)
        {
            int offset = (int)TimeZone.CurrentTimeZone.GetUtcOffset(time).TotalMinutes;
            return time.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture) + (offset < 0 ? "-" : "+") + Math.Abs(offset).ToString("000");
        }

        internal uint Invoke(ManagementObject o, string method, ManagementBaseObject p, ManagementBaseObject result)
        {
            string call = o.className + "." + method;
            if (call.StartsWith("Win32_Process.", StringComparison.OrdinalIgnoreCase) && !local)
                throw new ManagementException("Not supported");
            switch (call.ToLowerInvariant())
            {
                case "win32_process.create": return StartProcess((string)p["CommandLine"], result);
                case "win32_process.terminate":
                    Process.GetProcessById(Convert.ToInt32(Get(o, "ProcessId"))).Kill();
                    return 0;
                case "win32_service.startservice":
                    return "Disabled".Equals(Get(o, "StartMode")) ? 14u : SetState(o, "Running", 10, "Stopped");
                case "win32_service.stopservice": return SetState(o, "Stopped", 5, "Running", "Paused");
                case "win32_service.pauseservice": return SetState(o, "Paused", "Paused".Equals(Get(o, "State")) ? 24u : 6u, "Running");
                case "win32_service.resumeservice": return SetState(o, "Running", 6, "Paused");
                case "win32_service.interrogateservice": return "Stopped".Equals(Get(o, "State")) ? 6u : 0u;
                case "win32_service.changestartmode":
                    string mode = Convert.ToString(p["StartMode"]);
                    if (!new[] { "Boot", "System", "Automatic", "Manual", "Disabled" }.Contains(mode)) return 21;
                    return Set(o, "StartMode", mode == "Automatic" ? "Auto" : mode);
                case "win32_service.change":
                    foreach (string name in ChangeParameters)
                        if (name != "StartPassword" && p.values.ContainsKey(name) && p[name] != null) Set(o, name, Convert.ToString(p[name], CultureInfo.InvariantCulture));
                    return 0;
                case "win32_share.create":
                    string share = Convert.ToString(p["Name"]);
                    if (Elements("Win32_Share").Any(e => share.Equals((string)e.Attribute("Name"), StringComparison.OrdinalIgnoreCase))) return 22;
                    doc.Root.Add(new XElement("Win32_Share", new XAttribute("Name", share), new XAttribute("Path", Convert.ToString(p["Path"])),
                        new XAttribute("Description", Convert.ToString(p["Description"])), new XAttribute("Type", Convert.ToString(p["Type"]))));
                    doc.Save(file);
                    return 0;
            }
            throw new ManagementException("Invalid method");
        }

        uint SetState(ManagementObject o, string state, uint wrongState, params string[] from)
        {
            if (!from.Contains(Convert.ToString(Get(o, "State")))) return wrongState;
            Set(o, "Started", state == "Stopped" ? "False" : "True");
            return Set(o, "State", state);
        }

        uint Set(ManagementObject o, string name, string value)
        {
            o.element.SetAttributeValue(name, value);
            o.full[name] = value;
            doc.Save(file);
            return 0;
        }

        static uint StartProcess(string commandLine, ManagementBaseObject result)
        {
            // The first word (or "quoted path") is the program, the rest its arguments.
            Match m = Regex.Match(commandLine.Trim(), @"^(?:""([^""]*)""|(\S+))\s*(.*)$", RegexOptions.Singleline);
            try
            {
                Process started = Process.Start(new ProcessStartInfo(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, m.Groups[3].Value) { UseShellExecute = false });
                result["ProcessId"] = (uint)started.Id;
                return 0;
            }
            catch (ComponentModel.Win32Exception)
            {
                return 9; // path not found
            }
        }

        // A WQL condition: comparisons (=, <>, !=), IS [NOT] NULL, AND, OR, NOT and parentheses; strings compare without case.
        sealed class Where
        {
            readonly List<string> tokens;
            int i;
            ManagementObject o;

            internal Where(string text)
            {
                tokens = Regex.Matches(text, @"'(?:[^'\\]|\\.)*'|""(?:[^""\\]|\\.)*""|<>|!=|[()=]|[^\s()=<>!'""]+").Cast<Match>().Select(m => m.Value).ToList();
            }

            internal bool Test(ManagementObject obj)
            {
                o = obj;
                i = 0;
                bool result = Or();
                if (i != tokens.Count) throw new ManagementException("Invalid query");
                return result;
            }

            bool Or()
            {
                bool result = And();
                while (Is("OR")) result = And() | result;
                return result;
            }

            bool And()
            {
                bool result = Term();
                while (Is("AND")) result = Term() & result;
                return result;
            }

            bool Term()
            {
                if (Is("NOT")) return !Term();
                if (Is("("))
                {
                    bool inner = Or();
                    if (!Is(")")) throw new ManagementException("Invalid query");
                    return inner;
                }
                object value = Get(o, Next());
                if (Is("IS"))
                {
                    bool not = Is("NOT");
                    if (!Is("NULL")) throw new ManagementException("Invalid query");
                    return (value == null) != not;
                }
                string op = Next();
                bool equal = Unquote(Next()).Equals(Convert.ToString(value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                if (op == "=") return equal;
                if (op == "<>" || op == "!=") return !equal;
                throw new ManagementException("Invalid query");
            }

            bool Is(string token)
            {
                if (i >= tokens.Count || !tokens[i].Equals(token, StringComparison.OrdinalIgnoreCase)) return false;
                i++;
                return true;
            }

            string Next()
            {
                if (i >= tokens.Count) throw new ManagementException("Invalid query");
                return tokens[i++];
            }
        }
    }
}
