/*
 * Builds the on-disk layout for settings from fixed folder and file names, and lazily fills a
 * table that maps country display names to two-letter codes. Every path starts from the folder of
 * the assembly that holds this class, which is looked up once and cached. A "Configurations"
 * folder under it holds the settings files, and three subfolders each nest their own defaults
 * folder one level deeper. The getters only join strings with Path.Combine, so they neither check
 * nor create any folder or file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace CommonLib
{
	public class CommonVariables
	{
		public static readonly string CompanyName = "GardaLin Solutions";
		public static readonly string ApplicationName = "BELLARIA Active Directory Network Monitor";
		/// <summary>
		/// Cache for GetExeDirectory; an empty string means the folder has not been resolved yet.
		/// </summary>
		private static string exeDirectory = string.Empty;
		public static string GetExeDirectory
		{
			get
			{
				// Path.GetDirectoryName can return null, and IsNullOrEmpty treats null like empty,
				// so only a nonempty result is cached and a null or empty one is looked up again
				// on every call.
				if(string.IsNullOrEmpty(exeDirectory))
				{
					// GetExecutingAssembly returns the assembly that contains this code, so this
					// is the folder of this library's file, not necessarily the folder of the
					// program that loaded it.
					exeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				}
				return exeDirectory;
			}
		}
		public static readonly string ConfigDirName = "Configurations";
		/// <summary>
		/// Recomputed on every read. For a library in folder D this yields D\Configurations, the
		/// base of every other path below.
		/// </summary>
		public static string GetConfigDirectory{get{return Path.Combine(GetExeDirectory,ConfigDirName);}}

		//Property Directories
		public static readonly string PropertyFilesDirName = "Updation Property Files";
		/// <summary>
		/// Nested in the configurations folder, giving D\Configurations\Updation Property Files.
		/// </summary>
		public static string GetPropertyFilesDirectory{get{return Path.Combine(GetConfigDirectory, PropertyFilesDirName);}}
		public static readonly string DefaultPropertyFilesDirName = "Default Updation Property Files";
		/// <summary>
		/// The defaults folder sits inside the folder it supplies defaults for, giving
		/// D\Configurations\Updation Property Files\Default Updation Property Files, so listing the
		/// subdirectories of the parent also returns this folder.
		/// </summary>
		public static string GetDefaultPropertyFilesDirectory{get{return Path.Combine(GetPropertyFilesDirectory, DefaultPropertyFilesDirName);}}

		//Columns Directories
		public static readonly string ColumnsDirName = "Columns";
		/// <summary>
		/// Same two-level pattern as the property files: D\Configurations\Columns, with its
		/// defaults folder one level below.
		/// </summary>
		public static string GetColumnsDirectory
		{
			get
			{
				return Path.Combine(GetConfigDirectory, ColumnsDirName);
			}
		}
		public static readonly string DefaultColumnsDirName = "Default Columns";
		/// <summary>
		/// Built from GetColumnsDirectory, so renaming ColumnsDirName moves the defaults folder
		/// along with it.
		/// </summary>
		public static string GetDefaultColumnsDirectory
		{
			get
			{
				return Path.Combine(GetColumnsDirectory, DefaultColumnsDirName);
			}
		}
		
		//Object Create Template directories
		public static readonly string ADObjectsCreateTemplateDirName = "Creation Property Files";
		/// <summary>
		/// Templates for creating objects follow the same pattern, under D\Configurations\Creation
		/// Property Files.
		/// </summary>
		public static string GetADObjectsCreateTemplateDirectory
		{
			get
			{
				return Path.Combine(GetConfigDirectory, ADObjectsCreateTemplateDirName);
			}
		}
		public static readonly string DefaultADObjectsCreateTemplateDirName = "Default Creation Property Files";
		/// <summary>
		/// Combines the template folder with its defaults folder name, so the defaults always stay
		/// one level under the templates.
		/// </summary>
		public static string GetDefaultADObjectsCreateTemplateDirectory
		{
			get
			{
				return Path.Combine(GetADObjectsCreateTemplateDirectory, DefaultADObjectsCreateTemplateDirName);
			}
		}

		///File Paths and Names
		public static readonly string ADMgmtSettingsFileName = "ADMgmtSettings.xml";
		/// <summary>
		/// From here on, settings files sit directly in the configurations folder rather than in a
		/// subfolder.
		/// </summary>
		public static string GetADMgmtSettingsFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, ADMgmtSettingsFileName);
			}
		}
		
		public static readonly string MailServerConfigurationFileName = "MailServerConfiguration.xml";
		public static string GetMailServerConfigurationFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, MailServerConfigurationFileName);
			}
		}
		
		public static readonly string SearchSettingsFileName = "SearchSettings.xml";
		public static string GetSearchSettingsFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, SearchSettingsFileName);
			}
		}
		public static readonly string DefaultSearchSettingsFileName = "DefaultSearchSettings.xml";
		/// <summary>
		/// Unlike the nested defaults folders above, the default search settings file sits beside
		/// SearchSettings.xml in the same folder, and only its file name tells them apart.
		/// </summary>
		public static string GetDefaultSearchSettingsFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, DefaultSearchSettingsFileName);
			}
		}
		
		public static readonly string MailContentSettingsFileName = "MailContentSettings.xml";
		public static string GetMailContentFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, MailContentSettingsFileName);
			}
		}
		public static readonly string DefaultMailContentSettingsFileName = "DefaultMailContentSettings.xml";
		/// <summary>
		/// The default mail content file likewise sits beside MailContentSettings.xml in the
		/// configurations folder.
		/// </summary>
		public static string GetDefaultMailContentFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, DefaultMailContentSettingsFileName);
			}
		}

		public static readonly string MacroMgmtFileName = "ManagementMacros.xml";
		public static string GetMacroManagementFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, MacroMgmtFileName);
			}
		}
		public static readonly string DefaultMacroManagementFileName = "DefaultManagementMacros.xml";
		/// <summary>
		/// Same side-by-side layout for the default management macros file.
		/// </summary>
		public static string GetDefaultMacroManagementFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, DefaultMacroManagementFileName);
			}
		}

		public static readonly string MacroActionsFileName = "NotificationMacros.xml";
		/// <summary>
		/// The MacroActions members resolve to the NotificationMacros.xml files.
		/// </summary>
		public static string GetMacroActionsFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, MacroActionsFileName);
			}
		}
		public static readonly string DefaultMacroActionsFileName = "DefaultNotificationMacros.xml";
		public static string GetDefaultMacroActionsFilePath
		{
			get
			{
				return Path.Combine(GetConfigDirectory, DefaultMacroActionsFileName);
			}
		}

		/// <summary>
		/// Only a file name: this class has no getter that joins it with a folder.
		/// </summary>
		public static readonly string LicensesXmlFileName = "License.xml";

		/// <summary>
		/// Stays null until CountryCodesMapping is first read. After that, the same dictionary
		/// instance is returned every time.
		/// </summary>
		private static Dictionary<string, string> countryCodesMapping = null;
		public static Dictionary<string, string> CountryCodesMapping
		{
			get
			{
				// The table is filled only on the first read that finds the field null.
				if(countryCodesMapping == null)
				{
					countryCodesMapping = new Dictionary<string, string>();
					// Keys are display names and values are two-letter codes. Dictionary.Add
					// throws ArgumentException on a repeated key, so adding a name already present
					// would make the first read fail. Lookups use the default case-sensitive
					// comparison, so "india" does not match "India".
					countryCodesMapping.Add("Afghanistan", "AF");
					countryCodesMapping.Add("Albania", "AL");
					countryCodesMapping.Add("United Arab Emirates", "AE");
					countryCodesMapping.Add("Argentina", "AR");
					countryCodesMapping.Add("Armenia", "AM");
					countryCodesMapping.Add("Australia", "AU");
					countryCodesMapping.Add("Austria", "AT");
					countryCodesMapping.Add("Azerbaijan", "AZ");
					countryCodesMapping.Add("Belgium", "BE");
					countryCodesMapping.Add("Bangladesh", "BD");
					countryCodesMapping.Add("Bulgaria", "BG");
					countryCodesMapping.Add("Bahrain", "BH");
					countryCodesMapping.Add("Bosnia and Herzegovina", "BA");
					countryCodesMapping.Add("Belarus", "BY");
					countryCodesMapping.Add("Belize", "BZ");
					countryCodesMapping.Add("Bolivia", "BO");
					countryCodesMapping.Add("Brazil", "BR");
					countryCodesMapping.Add("Brunei", "BN");
					countryCodesMapping.Add("Canada", "CA");
					countryCodesMapping.Add("Switzerland", "CH");
					countryCodesMapping.Add("Chile", "CL");
					countryCodesMapping.Add("China", "CN");
					countryCodesMapping.Add("Colombia", "CO");
					countryCodesMapping.Add("Costa Rica", "CR");
					countryCodesMapping.Add("Czech Republic", "CZ");
					countryCodesMapping.Add("Germany", "DE");
					countryCodesMapping.Add("Denmark", "DK");
					countryCodesMapping.Add("Dominican Republic", "DO");
					countryCodesMapping.Add("Algeria", "DZ");
					countryCodesMapping.Add("Ecuador", "EC");
					countryCodesMapping.Add("Egypt", "EG");
					countryCodesMapping.Add("Spain", "ES");
					countryCodesMapping.Add("Estonia", "EE");
					countryCodesMapping.Add("Ethiopia", "ET");
					countryCodesMapping.Add("Finland", "FI");
					countryCodesMapping.Add("France", "FR");
					countryCodesMapping.Add("Faroe Islands", "FO");
					countryCodesMapping.Add("United Kingdom", "GB");
					countryCodesMapping.Add("Georgia", "GE");
					countryCodesMapping.Add("Greece", "GR");
					countryCodesMapping.Add("Greenland", "GL");
					countryCodesMapping.Add("Guatemala", "GT");
					countryCodesMapping.Add("Hong Kong S.A.R.", "HK");
					countryCodesMapping.Add("Honduras", "HN");
					countryCodesMapping.Add("Croatia", "HR");
					countryCodesMapping.Add("Hungary", "HU");
					countryCodesMapping.Add("Indonesia", "ID");
					countryCodesMapping.Add("India", "IN");
					countryCodesMapping.Add("Ireland", "IE");
					countryCodesMapping.Add("Iran", "IR");
					countryCodesMapping.Add("Iraq", "IQ");
					countryCodesMapping.Add("Iceland", "IS");
					countryCodesMapping.Add("Israel", "IL");
					countryCodesMapping.Add("Italy", "IT");
					countryCodesMapping.Add("Jamaica", "JM");
					countryCodesMapping.Add("Jordan", "JO");
					countryCodesMapping.Add("Japan", "JP");
					countryCodesMapping.Add("Kazakhstan", "KZ");
					countryCodesMapping.Add("Kenya", "KE");
					countryCodesMapping.Add("Kyrgyzstan", "KG");
					countryCodesMapping.Add("Cambodia", "KH");
					countryCodesMapping.Add("Korea", "KR");
					countryCodesMapping.Add("Kuwait", "KW");
					countryCodesMapping.Add("Laos", "LA");
					countryCodesMapping.Add("Lebanon", "LB");
					countryCodesMapping.Add("Libya", "LY");
					countryCodesMapping.Add("Liechtenstein", "LI");
					countryCodesMapping.Add("Sri Lanka", "LK");
					countryCodesMapping.Add("Lithuania", "LT");
					countryCodesMapping.Add("Luxembourg", "LU");
					countryCodesMapping.Add("Latvia", "LV");
					countryCodesMapping.Add("Macao S.A.R.", "MO");
					countryCodesMapping.Add("Morocco", "MA");
					countryCodesMapping.Add("Monaco", "MC");
					countryCodesMapping.Add("Maldives", "MV");
					countryCodesMapping.Add("Mexico", "MX");
					countryCodesMapping.Add("Macedonia, Former Yygoslav Republic of", "MK");
					countryCodesMapping.Add("Malta", "MT");
					countryCodesMapping.Add("Montenegro", "ME");
					countryCodesMapping.Add("Mongolia", "MN");
					countryCodesMapping.Add("Malaysia", "MY");
					countryCodesMapping.Add("Nigeria", "NG");
					countryCodesMapping.Add("Nicaragua", "NI");
					countryCodesMapping.Add("Netherlands", "NL");
					countryCodesMapping.Add("Norway", "NO");
					countryCodesMapping.Add("Nepal", "NP");
					countryCodesMapping.Add("New Zealand", "NZ");
					countryCodesMapping.Add("Oman", "OM");
					countryCodesMapping.Add("Pakistan", "PK");
					countryCodesMapping.Add("Panama", "PA");
					countryCodesMapping.Add("Peru", "PE");
					countryCodesMapping.Add("Philippines", "PH");
					countryCodesMapping.Add("Poland", "PL");
					countryCodesMapping.Add("Puerto Rico", "PR");
					countryCodesMapping.Add("Portugal", "PT");
					countryCodesMapping.Add("Paraguay", "PY");
					countryCodesMapping.Add("Qatar", "QA");
					countryCodesMapping.Add("Romania", "RO");
					countryCodesMapping.Add("Russia", "RU");
					countryCodesMapping.Add("Rwanda", "RW");
					countryCodesMapping.Add("Saudi Arabia", "SA");
					// Every key is distinct, but this entry and "Serbia" (RS) and "Montenegro"
					// (ME) cover overlapping ground. A lookup from code back to name has to scan
					// the values.
					countryCodesMapping.Add("Serbia and Montenegro (Former)", "CS");
					countryCodesMapping.Add("Senegal", "SN");
					countryCodesMapping.Add("Singapore", "SG");
					countryCodesMapping.Add("El Salvador", "SV");
					countryCodesMapping.Add("Serbia", "RS");
					countryCodesMapping.Add("Slovakia", "SK");
					countryCodesMapping.Add("Slovenia", "SI");
					countryCodesMapping.Add("Sweden", "SE");
					countryCodesMapping.Add("Syria", "SY");
					countryCodesMapping.Add("Tajikistan", "TJ");
					countryCodesMapping.Add("Thailand", "TH");
					countryCodesMapping.Add("Turkmenistan", "TM");
					countryCodesMapping.Add("Trinidad and Tobago", "TT");
					countryCodesMapping.Add("Tunisia", "TN");
					countryCodesMapping.Add("Turkey", "TR");
					countryCodesMapping.Add("Taiwan", "TW");
					countryCodesMapping.Add("Ukraine", "UA");
					countryCodesMapping.Add("Uruguay", "UY");
					countryCodesMapping.Add("United States", "US");
					countryCodesMapping.Add("Uzbekistan", "UZ");
					countryCodesMapping.Add("Bolivarian Republic of Venezuela", "VE");
					countryCodesMapping.Add("Vietnam", "VN");
					countryCodesMapping.Add("Yemen", "YE");
					countryCodesMapping.Add("South Africa", "ZA");
					countryCodesMapping.Add("Zimbabwe", "ZW");
				}
				// Returns the shared, mutable dictionary, so any entries a caller adds or removes
				// stay in place for every later reader in the process.
				return countryCodesMapping;
			}
		}
	}
}
