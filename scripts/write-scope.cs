// Writes the test domain's scope into OUTDIR/Configurations/CommonSettings.xml through CommonLib's own
// CommonSettings and ScopeManagement (the password encrypted by GeneralLib.PasswordUtil), as a user who
// configured the scope would; other scopes already there are kept. Run by scripts/test-domain.sh:
//   csharp -r:OUTDIR/GeneralLib.dll -r:OUTDIR/CommonLib.dll write-scope.cs -- OUTDIR DOMAIN SCOPE DC USER PASSWORD
using System.IO;
using System.Xml.Linq;
using CommonLib;

var a = new List<string>(Environment.GetCommandLineArgs());
a = a.GetRange(a.IndexOf("--") + 1, 6);
string dir = Path.Combine(a[0], CommonVariables.ConfigDirName);
var created = Directory.CreateDirectory(dir);
string file = Path.Combine(dir, "CommonSettings.xml");
CommonSettings settings = CommonSettings.ConvertXmlToClass(File.Exists(file) ? File.ReadAllText(file) : string.Empty);
if (settings.InstalledDate == DateTime.MinValue)
    settings.InstalledDate = DateTime.Now;
ScopeManagement scope;
if (!settings.Scopes.TryGetValue(a[2], out scope))
    settings.Scopes[a[2]] = scope = new ScopeManagement { Scope = a[2], ManagedAdmins = new FeatureManagement() };
scope.DomainName = a[1];
scope.DomainControllers = new List<string> { a[3] };
scope.Username = a[4];
scope.Password = a[5];
XElement.Parse(settings.ConvertClassObjToXml()).Save(file);
Console.WriteLine("Scope " + a[2] + " written to " + file);
