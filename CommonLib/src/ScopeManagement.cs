/*
 * Holds one managed scope's domain, account, password and controller list. GetInstanceFromXmlStr
 * builds one from a single scope element, using the same attribute names that CommonSettings
 * writes.
 */
using GeneralLib;
using GeneralLib.PasswordUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib {
	/// <summary>管理区域的信息</summary>
	public class ScopeManagement {
		/// <summary>域名</summary>
		public string DomainName;

		/// <summary>管理区域</summary>
		public string Scope;

		/// <summary>用户名</summary>
		public string Username;

		/// <summary>用户密码</summary>
		public string Password;

		/// <summary>域控制器列表</summary>
		public List<String> DomainControllers;

		/// <summary>管理员组的功能特征</summary>
		public FeatureManagement ManagedAdmins;

		/// <summary>从Xml结构中读取一段区域管理节点的信息</summary>
		/// <param name="xmlStr">xml字符串</param>
		public static ScopeManagement GetInstanceFromXmlStr(string xmlStr) {
			// Malformed XML makes Parse throw. Each missing attribute falls back to an empty
			// string, and ManagedAdmins is not read here, so it stays null.
			XElement scopeNode = XElement.Parse(xmlStr);
			ScopeManagement sm = new ScopeManagement();
			sm.DomainName = scopeNode.Attribute("domain")?.Value ?? string.Empty;
			sm.Scope = scopeNode.Attribute("scope")?.Value ?? string.Empty;
			// For example, "dc1,dc2" gives two entries, while a missing attribute gives one empty
			// entry.
			sm.DomainControllers = (scopeNode.Attribute("dc")?.Value ?? string.Empty).Split(',').ToList();
			sm.Username = scopeNode.Attribute("user")?.Value ?? string.Empty;
			sm.Password = PasswordUtil.GetDecryptedPasswordString(scopeNode.Attribute("pwd")?.Value ?? string.Empty);
			return sm;
		}
	}
}
