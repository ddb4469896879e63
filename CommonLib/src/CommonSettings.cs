/*
 * Saves and restores the program's common settings as XML. ConvertClassObjToXml writes the install
 * date and one scope element for each entry in Scopes. Each password is stored through
 * PasswordUtil's encryption, and the domain controllers are kept as one comma-joined attribute.
 * ConvertXmlToClass reads that layout back, decrypts the passwords and rebuilds Scopes keyed by
 * each scope's Scope value. The admins element is written and read by FeatureManagement, so both
 * sides rely on its layout.
 */
using GeneralLib;
using GeneralLib.PasswordUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib {
	/// <summary>通用的软件设置</summary>
	public class CommonSettings {
		/// <summary>管理员安装程序时候的日期</summary>
		public DateTime InstalledDate;


		/// <summary>管理的域范围</summary>
		/// <remarks>键为管理区域</remarks>
		public Dictionary<string, ScopeManagement> Scopes;

		/// <summary>将此对象转换成xml字符串</summary>
		public string ConvertClassObjToXml() {
			XElement settingNode = new XElement("commonsettings");
			// The date is written in the current culture's format and read back by DateTime.Parse,
			// so a round trip relies on both sides running under the same culture.
			settingNode.Add(new XElement(ConstString.InstalledDate, InstalledDate.ToString()));

			// 开始处理区域信息
			XElement scopesNode = new XElement("scopes");
			// Scopes must be set before this call; only the values are written, because reading
			// rebuilds each key from the Scope attribute.
			foreach (ScopeManagement scope in Scopes.Values) {
				var node = new XElement("scope");
				node.Add(new XAttribute("domain", scope.DomainName));
				node.Add(new XAttribute("scope", scope.Scope));
				node.Add(new XAttribute("user", scope.Username));
				node.Add(new XAttribute("pwd", PasswordUtil.GetEncryptPasswordString(scope.Password)));
				// Controllers are joined with commas, e.g. ["dc1","dc2"] becomes "dc1,dc2", which
				// ConvertXmlToClass splits again.
				node.Add(new XAttribute("dc", string.Join(",", scope.DomainControllers.ToArray())));
				node.Add(XElement.Parse(scope.ManagedAdmins.ConvertClassObjToXml()));
				scopesNode.Add(node);
			}
			settingNode.Add(scopesNode);

			return settingNode.ToString();
		}

		/// <summary>将xml字符串转换成<see cref="CommonSettings"/>对象</summary>
		public static CommonSettings ConvertXmlToClass(string xmlStr) {
			CommonSettings settings = new CommonSettings();
			// Scopes starts empty so that even an empty input returns a usable dictionary.
			settings.Scopes = new Dictionary<string, ScopeManagement>();
			// An empty text (no settings file yet) gives the defaults. Any other failure below is
			// passed on to the caller, so partially read settings are never returned.
			try {
				XElement settingNode = XElement.Parse(xmlStr);
				settings.InstalledDate = DateTime.Parse(settingNode.Element(ConstString.InstalledDate).Value);

				// 处理区域信息
				foreach (XElement scopeNode in settingNode.Elements("scopes").Elements()) {
					ScopeManagement sm = new ScopeManagement();
					sm.DomainName = (scopeNode.Attribute("domain"))?.Value ?? string.Empty;
					sm.Scope = scopeNode.Attribute("scope")?.Value ?? string.Empty;
					// A missing dc attribute gives a list holding one empty string, not an empty
					// list.
					sm.DomainControllers = (scopeNode.Attribute("dc")?.Value ?? string.Empty).Split(',').ToList();
					sm.Username = scopeNode.Attribute("user")?.Value ?? string.Empty;
					sm.Password = PasswordUtil.GetDecryptedPasswordString(scopeNode.Attribute("pwd")?.Value ?? string.Empty);
					// A scope node without an admins child throws here, and that error reaches the
					// caller.
					sm.ManagedAdmins = FeatureManagement.ConvertXmlToClass(scopeNode.Element("admins").ToString());
					// A second scope with the same Scope value makes Add throw, and that error
					// also reaches the caller.
					settings.Scopes.Add(sm.Scope, sm);
				}
			}
			catch (Exception) {
				if (!string.IsNullOrEmpty(xmlStr))
					throw;
			}
			return settings;
		}
	}
}
