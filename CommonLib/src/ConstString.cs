/*
 * Holds fixed names, file paths, WMI query templates and attribute lists used across the program.
 * It also converts between integer flag codes and lists of enum member names. Every settings path
 * joins a file name onto ExecutingDirectory, which looks up the folder of the assembly holding
 * this class once and caches it in executingPath. Most query templates take a comma-separated
 * property list as {0}, and some take a name or brace characters as further arguments. Each
 * Get...FromCode method tests every member of an enum against the code's bits, and its partner
 * Get...Code method parses names back and combines their values into one integer.
 */
using System;
using System.Collections.Generic;
using GeneralLib;
using System.IO;
using System.Reflection;
using GeneralLib.SchedulerUtil;

namespace CommonLib
{
    /// <summary>
    /// All members are static, so the class is used through its name without creating an instance.
    /// </summary>
    public class ConstString
    {
        public const string ServiceFilesFolderName = "ServiceFiles";
        public const string WebClientFilesFolder = "ClientFiles";
        public const string WebClientZipFile = "ClientFiles.zip";
        public const string CompanyName = "GardaLin Solutions";
        public const string ServiceSettingsXmlFileName = "ServiceSettings.xml";
        public const string ClientSettingsXmlFileName = "ClientSettings.xml";
        /// <summary>
        /// WindowsServiceName is the short key a service is registered under, while
        /// WindowsServiceDisplayName is the separate label shown for it.
        /// </summary>
        public const string WindowsServiceName = "GardaLinADNetworkMonitor";
        public const string WindowsServiceDisplayName = "GardaLin Active Directory Network Monitor";
        public const string WindowsServiceExecutable = "SELNELIAService.exe";
        public const string ApplicationName = "ASN Active Directory Network Monitor";
        public const string UninstallerExecutableName = "DrabeRel.exe";
        public const string ClientShortcutName = "ADNM Web Interface";
        public const string ClientUninstallShortcutName = "Uninstall Client";
        public const string ServiceUninstallShortcutName = "Uninstall Service";

        //Wmi query namespace
        public const string WmiNamespace = @"\root\CIMV2";
        /// <summary>
        /// Like WmiNamespace above, this starts with a backslash and has no host part, so a machine
        /// prefix must be placed in front of it to form a full scope path; the
        /// RSOP_UserPrivilegeRight class used by userrightsQuery lives in this namespace, not in
        /// CIMV2.
        /// </summary>
        public const string UserRightsWmiNamespace = @"\root\RSOP\Computer";
        
        //AdminLogin settings file
        public const string AdminLoginSettingsXmlFileName = "AdminLoginSettings.xml";
        public const string SearchSettingsXmlFileName = "SearchSettings.xml";

        public const string ADNMLicensefile = "ADNMLicense.xml";
        public const string AdminRolesXmlFileName = "Admins.xml";

        public const string MailConfigurationXmlFileName = "MailConfiguration.xml";
        public const string CommonSettingsXmlFileName = "CommonSettings.xml";
        public const string ReportColumnsXmlFileName = "ReportColumnSettings.xml";
        public const string Default_ReportColumnsXmlFileName = "Default_ReportColumnSettings.xml";
        /// <summary>
        /// Unlike the const names above, a static readonly value is read at run time; a const is
        /// copied into calling assemblies when they are compiled, so changing one of those needs
        /// the callers rebuilt as well.
        /// </summary>
        public static readonly string LicensesXmlFileName = "Licenses.xml";

        public static readonly string ConfigDirName = "Configurations";
        /// <summary>
        /// Cache for ExecutingDirectory; an empty value means it has not been looked up yet.
        /// </summary>
        private static string executingPath = string.Empty;

        /// <summary>
        /// Each path property rebuilds its string on every read by joining a file name onto
        /// ExecutingDirectory, so the file sits beside the assembly rather than in the process's
        /// current directory; with the assembly in C:\App this gives C:\App\SearchSettings.xml.
        /// </summary>
        public static  string SearchSettingsXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, SearchSettingsXmlFileName);
            }
        }

        public static  string AdminRolesXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, AdminRolesXmlFileName);
            }
        }

        public static string MailConfigurationXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, MailConfigurationXmlFileName);
            }
        }

        public static string CommonSettingsXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, CommonSettingsXmlFileName);
            }
        }
        
        public static string ReportColumnsXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, ReportColumnsXmlFileName);
            }
        }

        public static string Default_ReportColumnsXmlFilePath
        {
            get
            {
                return Path.Combine(ExecutingDirectory, Default_ReportColumnsXmlFileName);
            }
        }

        /// <summary>
        /// Gives the Configurations subfolder beside the assembly; reading it neither checks that
        /// the folder exists nor creates it.
        /// </summary>
        public static string GetConfigDirectory
        {
            get
            {
                return Path.Combine(ExecutingDirectory, ConfigDirName);
            }
        }

        /// <summary>
        /// Executing directory
        /// </summary>
        public static string ExecutingDirectory
        {
            // Uses the assembly that contains this class, so when another executable loads this
            // library the folder is the library file's own, which differs if the two are deployed
            // apart. Concurrent first reads may each do the lookup, but they store the same value.
            get
            {
                // A null or empty result would not be kept, so the lookup would run again on the
                // next read.
                if (string.IsNullOrEmpty(executingPath))
                {
                    executingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return executingPath;
            }
        }

        #region
        /// <summary>
        /// Active Directory attribute names written in lower case; directory attribute names match
        /// regardless of case, so these can be requested as they are.
        /// </summary>
        public static readonly List<string> adPropList = new List<string>
        {
            "samaccountname",
            "dnshostname",
            "useraccountcontrol",
            "description",
            "operatingsystem",
            "operatingsystemversion",
            "operatingsystemservicepack",
            "memberof",
            "managedby",
            "distinguishedname",
            "whencreated",
            "whenchanged",
            "pwdlastset",
            "lastlogon",
            "usnchanged",
            "usncreated",
            "objectguid",
            "objectsid"
        };

        /// <summary>
        /// Property names such as Name and DeviceID that several of the Win32 hardware classes in
        /// hardwareQueries expose.
        /// </summary>
        public static readonly List<string> hardwarePropList = new List<string>
        {
            "Name",
            "DeviceID",
            "Manufacturer",
            "Description",
            "SystemName",
            "Caption"
        };

        /// <summary>
        /// Complete WQL statements rather than templates: none contains {0}, so each can be run as
        /// it stands and returns every property of its class.
        /// </summary>
        public static readonly List<string> hardwareQueries = new List<string>
        {
            "SELECT * FROM Win32_BaseBoard",
            "SELECT * FROM Win32_Battery",
            "SELECT * FROM Win32_BIOS",
            "SELECT * FROM Win32_Bus",
            "SELECT * FROM Win32_CDROMDrive",
            "SELECT * FROM Win32_DiskDrive",
            "SELECT * FROM Win32_DMAChannel",
            "SELECT * FROM Win32_Fan",
            "SELECT * FROM Win32_FloppyController",
            "SELECT * FROM Win32_FloppyDrive",
            "SELECT * FROM Win32_IDEController",
            "SELECT * FROM Win32_IRQResource",
            "SELECT * FROM Win32_Keyboard",
            "SELECT * FROM Win32_MemoryDevice",
            "SELECT * FROM Win32_NetworkAdapter",
            "SELECT * FROM Win32_NetworkAdapterConfiguration",
            "SELECT * FROM Win32_OnBoardDevice",
            "SELECT * FROM Win32_ParallelPort",
            "SELECT * FROM Win32_PCMCIAController",
            "SELECT * FROM Win32_PhysicalMedia",
            "SELECT * FROM Win32_PhysicalMemory",
            "SELECT * FROM Win32_PortConnector",
            "SELECT * FROM Win32_PortResource",
            "SELECT * FROM Win32_POTSModem",
            "SELECT * FROM Win32_Processor",
            "SELECT * FROM Win32_SCSIController",
            "SELECT * FROM Win32_SerialPort",
            "SELECT * FROM Win32_SerialPortConfiguration",
            "SELECT * FROM Win32_SoundDevice",
            "SELECT * FROM Win32_SystemEnclosure",
            "SELECT * FROM Win32_TapeDrive",
            "SELECT * FROM Win32_TemperatureProbe",
            "SELECT * FROM Win32_UninterruptiblePowerSupply",
            "SELECT * FROM Win32_USBController",
            "SELECT * FROM Win32_USBHub",
            "SELECT * FROM Win32_VideoController",
            "SELECT * FROM Win32_VoltageProbe"
        };
        #endregion

        /// <summary>
        /// These templates take a property list for {0} through string.Format; formatting osQuery
        /// with string.Join(",", osPropList) gives SELECT
        /// Caption,CSDVersion,Manufacturer,OSArchitecture,SerialNumber,Version FROM
        /// Win32_OperatingSystem. userrightsQuery has to run against UserRightsWmiNamespace,
        /// because its class is not in CIMV2.
        /// </summary>
        public static readonly string userrightsQuery = "SELECT {0} FROM RSOP_UserPrivilegeRight";
        public static readonly string osQuery = "SELECT {0} FROM Win32_OperatingSystem";
        public static readonly string comsysQuery = "SELECT {0} FROM Win32_ComputerSystem";
        public static readonly string processorQuery = "SELECT {0} FROM Win32_Processor";
        public static readonly List<string> osPropList = new List<string>{
                                                                           "Caption",
                                                                           "CSDVersion",
                                                                           "Manufacturer",
                                                                           "OSArchitecture",
                                                                           "SerialNumber",
                                                                           "Version"
                                                                         };

        public static readonly List<string> processorPropList = new List<string>()
                                                                {
                                                                  "Name",
                                                                  "SystemName"
                                                                };

        /// <summary>
        /// Builds a new dictionary on every read, so a caller that edits the result does not change
        /// what later readers get. Keys are directory attribute names in mixed case and values are
        /// their display labels. The default comparer is case-sensitive, so a lookup of
        /// operatingsystem in lower case would not find operatingSystem.
        /// </summary>
        public static Dictionary<string, string> ComputerAttrs
        {
            get
            {
                Dictionary<string, string> complist = new Dictionary<string, string>();
                complist["name"] = "Name";
                complist["operatingSystem"] = "Operating system";
                complist["operatingSystemServicePack"] = "Service pack";
                complist["operatingSystemVersion"] = "OS version";
                complist["dNSHostName"] = "DNS name";
                complist["description"] = "Description";
                return complist;
            }
        }

        /// <summary>
        /// Property list for comsysQuery, as osPropList is for osQuery and processorPropList for
        /// processorQuery.
        /// </summary>
        public static readonly List<string> comSysPropList = new List<string>()
                                                                {
                                                                  "TotalPhysicalMemory",
                                                                  "Domain"
                                                                };
        public static readonly string procQuery = "SELECT {0} FROM Win32_Process";
        /// <summary>
        /// {0} takes the property list, and {1} takes the process name.
        /// </summary>
        public static readonly string procPropQuery = "SELECT {0} FROM Win32_Process Where Name = '{1}'";
        public static readonly string printerQuery = "SELECT {0} FROM win32_Printer";
        public static readonly string programsQuery = "SELECT {0} FROM Win32_Product";
        public static readonly string shareQuery = "SELECT {0} FROM Win32_Share";
        public static readonly string svcQuery = "SELECT {0} FROM Win32_Service";
        public static readonly string envQuery = "SELECT {0} FROM Win32_Environment";
        /// <summary>
        /// The name given as {1} goes inside single quotes in the WHERE clause, so it is matched
        /// against the service's short Name property, not its display name.
        /// </summary>
        public static readonly string svcPropQuery = "SELECT {0} FROM Win32_Service Where Name = '{1}'";
        /// <summary>
        /// Selects every property, so here {0} is the service name rather than a property list as
        /// in svcPropQuery.
        /// </summary>
        public static readonly string svcFuncQuery = "SELECT * FROM Win32_Service Where Name = '{0}'";
        /// <summary>
        /// Already complete with no placeholder; it keeps only sessions whose LogonType is one of
        /// the three values listed.
        /// </summary>
        public static readonly string sessionQuery = "SELECT *  FROM Win32_LogonSession where (LogonType=2 OR LogonType=10 OR LogonType=0)";
        /// <summary>
        /// {0} is the session's LogonId; Role=Dependent makes the session the Dependent side of
        /// Win32_LoggedOnUser, so the objects returned are the accounts on the other side of that
        /// association.
        /// </summary>
        public static readonly string sessionDependent = "Associators of {Win32_LogonSession.LogonId={0}} Where AssocClass=Win32_LoggedOnUser Role=Dependent";

        /// <summary>
        /// Leaves out logical disks that report no file system, so only volumes with one are
        /// returned.
        /// </summary>
        public static readonly string diskspaceQuery = "SELECT {0} FROM Win32_LogicalDisk WHERE FileSystem IS NOT NULL";
        public static readonly string deviceQuery = "SELECT {0} FROM Win32_SystemDriver";
        public static readonly string taskschedulerQuery = "SELECT {0} FROM Win32_ScheduledJob";
        /// <summary>
        /// {0} is the service name, and {1} and {2} must be given "{" and "}", because literal
        /// braces in a string.Format template would be read as placeholders; formatting with
        /// "Spooler", "{", "}" gives ASSOCIATORS OF {Win32_Service.Name='Spooler'} WHERE ... With
        /// Role=Dependent the named service is the dependent side, so the results are the services
        /// it relies on.
        /// </summary>
        public static readonly string svcDependent = "ASSOCIATORS OF {1}Win32_Service.Name='{0}'{2} WHERE AssocClass=Win32_DependentService Role=Dependent";
        /// <summary>
        /// Same formatting as svcDependent, but with Role=Antecedent, so the results are the
        /// services that rely on the named one.
        /// </summary>
        public static readonly string svcAntecedent = "ASSOCIATORS OF {1}Win32_Service.Name='{0}'{2} WHERE AssocClass=Win32_DependentService Role=Antecedent";

        public static readonly string InstalledDate = "installeddate";

        /// <summary>
        /// Get the equivalent vendor feature for a given vendor feature 
        /// code. The vendor code is represented in a 32 bit integer. 
        /// It is represented using enum AvailableFeatures.
        /// </summary>
        /// <param name="code">Vendor feature code.</param>
        /// <returns>Equivalent vendor feature for a code.</returns>
        public static List<string> GetFeaturesFromCode(int code)
        {
            List<string> features = new List<string>();
            foreach (AvailableFeatures af in Enum.GetValues(typeof(AvailableFeatures)))
            {
                // The test passes when any one of the member's bits is set, so a member holding
                // several bits, such as UserRights holding Environment's, is listed even if only
                // the shared bit is on. A code of 0 gives an empty list, a member valued 0 is
                // never listed, and bits that belong to no member are dropped. Names come out in
                // Enum.GetValues order, which is sorted by value.
                if ((code & (int)af) != 0)
                {
                    features.Add(af.ToString());
                }
            }
            return features;
        }

        /// <summary>
        /// Get the vendor feature code for a given vendor AvailableFeatures. 
        /// </summary>
        /// <param name="features">List of AvailableFeatures.</param>
        /// <returns>
        /// Code related to the AvailableFeatures.
        /// </returns>
        public static int GetFeaturesCodeFromFeatures(List<string> features)
        {
            int vendorCode = 0;
            AvailableFeatures afKey;
            foreach (string featureText in features)
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not a member. Trim allows names to carry surrounding spaces, as when they are
                // split from a comma-separated string. An empty list returns 0.
                afKey = (AvailableFeatures)Enum.Parse(typeof(AvailableFeatures), featureText.Trim());
                // OR, as members share bits (UserRights holds Environment's): a sum would carry
                // into other members' bits.
                vendorCode |= (int)afKey;
            }
            return vendorCode;
        }

        /// <summary>
        /// Get the equivalent vendor AdminFeatures for a given vendor AdminFeatures 
        /// code. The vendor code is represented in a 32 bit integer. 
        /// It is represented using enum AdminFeatures.
        /// </summary>
        /// <param name="code">Vendor AdminFeatures code.</param>
        /// <returns>Equivalent vendor AdminFeatures for a code.</returns>
        public static List<string> GetAdminFeaturesFromCode(int code)
        {
            List<string> features = new List<string>();
            foreach (AdminFeatures af in Enum.GetValues(typeof(AdminFeatures)))
            {
                // Same bit test as in GetFeaturesFromCode, applied to AdminFeatures members; a
                // member matches when any of its bits is set in code.
                if ((code & (int)af) != 0)
                {
                    features.Add(af.ToString());
                }
            }
            return features;
        }

        /// <summary>
        /// Get the vendor AdminFeatures code for a given vendor AdminFeatures. 
        /// </summary>
        /// <param name="features">List of AdminFeatures.</param>
        /// <returns>
        /// Code related to the AdminFeatures.
        /// </returns>
        public static int GetAdminFeaturesCodeFromAdminFeatures(List<string> features)
        {
            int code = 0;
            AdminFeatures afKey;
            foreach (string featureText in features)
            {
                // An unknown or differently cased name makes Enum.Parse throw, and an empty list
                // yields 0.
                afKey = (AdminFeatures)Enum.Parse(typeof(AdminFeatures), featureText.Trim());
                // Adds each parsed value, which gives the same code as a bitwise OR only when each
                // member has its own single bit and no name appears twice; under those conditions
                // GetAdminFeaturesFromCode reads the same names back.
                code += (int)afKey;
            }
            return code;
        }


        /// <summary>
        /// Get the equivalent WeekDay for a given week day 
        /// code. The  code is represented in an 8 bit integer. 
        /// It is represented using enum WeekDay.
        /// </summary>
        /// <param name="code"> code.</param>
        /// <returns>Equivalent WeekDay for a code.</returns>
        public static List<string> GetDaysFromCode(int code)
        {
            List<string> days = new List<string>();
            foreach (WeekDay day in Enum.GetValues(typeof(WeekDay)))
            {
                // If code has the bits of two days set, both day names are returned, lowest value
                // first, because Enum.GetValues sorts the members by value.
                if ((code & (int)day) != 0)
                {
                    days.Add(day.ToString());
                }
            }
            return days;
        }

        /// <summary>
        /// Get the  WeekDay code for a given WeekDay. 
        /// </summary>
        /// <param name="days">List of WeekDays.</param>
        /// <returns>
        /// Code related to the WeekDay.
        /// </returns>
        public static int GetDaysCodeFromDays(List<string> days)
        {
            int dayCode = 0;
            WeekDay dayKey;
            foreach (string dayText in days)
            {
                dayKey = (WeekDay)Enum.Parse(typeof(WeekDay), dayText.Trim());
                // The sum matches the bit mask that GetDaysFromCode expects only when each day has
                // its own bit and no day name is repeated.
                dayCode += (int)dayKey;
            }
            return dayCode;
        }

        /// <summary>
        /// Get the equivalent MonthlyWeeks for a given code.
        /// The code is represented in an 8 bit integer. 
        /// It is represented using enum MonthlyWeeks.
        /// </summary>
        /// <param name="code">code.</param>
        /// <returns>Equivalent MonthlyWeeks for a code.</returns>
        public static List<string> GetWeeksFromCode(int code)
        {
            List<string> weeks = new List<string>();
            foreach (MonthlyWeeks week in Enum.GetValues(typeof(MonthlyWeeks)))
            {
                // Bits in code that belong to no MonthlyWeeks member are ignored rather than
                // reported.
                if ((code & (int)week) != 0)
                {
                    weeks.Add(week.ToString());
                }
            }
            return weeks;
        }

        /// <summary>
        /// Get the  MonthlyWeeks code for a given MonthlyWeeks. 
        /// </summary>
        /// <param name="weeks">List of MonthlyWeeks.</param>
        /// <returns>
        /// Code related to the MonthlyWeeks.
        /// </returns>
        public static int GetWeeksCodeFromWeeks(List<string> weeks)
        {
            int weekCode = 0;
            MonthlyWeeks weekKey;
            foreach (string weekText in weeks)
            {
                weekKey = (MonthlyWeeks)Enum.Parse(typeof(MonthlyWeeks), weekText.Trim());
                // A name that is not a MonthlyWeeks member makes Enum.Parse throw, so a list
                // containing a bad entry produces no code at all.
                weekCode += (int)weekKey;
            }
            return weekCode;
        }

        /// <summary>
        /// Get the equivalent MonthsOfYear for a given  code. 
        /// The  code is represented in an 16 bit integer. 
        /// It is represented using enum MonthsOfYear.
        /// </summary>
        /// <param name="code"> code.</param>
        /// <returns>Equivalent MonthsOfYear for a code.</returns>
        public static List<string> GetMonthsFromCode(int code)
        {
            List<string> months = new List<string>();
            foreach (MonthsOfYear month in Enum.GetValues(typeof(MonthsOfYear)))
            {
                // A code of 0 yields an empty list, and each set bit that matches a MonthsOfYear
                // member adds that month's name in value order.
                if ((code & (int)month) != 0)
                {
                    months.Add(month.ToString());
                }
            }
            return months;
        }

        /// <summary>
        /// Get the  MonthsOfYear code for a given MonthsOfYear. 
        /// </summary>
        /// <param name="months">List of MonthsOfYear.</param>
        /// <returns>
        /// Code related to the MonthsOfYear.
        /// </returns>
        public static int GetMonthsCodeFromMonths(List<string> months)
        {
            int monthCode = 0;
            MonthsOfYear monthKey;
            foreach (string monthText in months)
            {
                monthKey = (MonthsOfYear)Enum.Parse(typeof(MonthsOfYear), monthText.Trim());
                // The total equals the bit mask read back by GetMonthsFromCode only when each
                // month has its own bit and no name is given twice.
                monthCode += (int)monthKey;
            }
            return monthCode;
        }
    }
}
