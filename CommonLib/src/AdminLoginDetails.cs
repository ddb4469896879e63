/*
 * Turns a list of administrator login records into an XML string and back. Each record becomes a
 * login element with id, scope, theme and lastlogon attributes. The time is written and read with
 * the invariant culture, so it survives a round trip on any locale. Parsing appends new records to
 * the list that the container's constructor creates. Missing attributes fall back to an empty id
 * and scope, theme blue and the minimum date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace CommonLib
{
    public class AdminLoginInfo
    {
        public DateTime LastLogon;
        public string UserId;
        public string AppliedTheme;
        public string Scope;

        /// <summary>
        /// Theme, scope and time match the parser's fallbacks, but UserId stays null.
        /// </summary>
        public AdminLoginInfo()
        {
            LastLogon = DateTime.MinValue;
            AppliedTheme = "blue";
            Scope = string.Empty;
        }
    }

    public class AdminLoginDetails
    {
        public List<AdminLoginInfo> Logins;

        public string GetXmlStrFromInstance()
        {
            XElement xeDetails = new XElement("logins");

            foreach (AdminLoginInfo di in Logins)
            {
                XElement xeDi = new XElement("login");
                // XAttribute rejects a null value, so UserId, Scope and AppliedTheme must be set
                // before serializing.
                xeDi.Add(new XAttribute("id", di.UserId));
                xeDi.Add(new XAttribute("scope", di.Scope));
                xeDi.Add(new XAttribute("theme", di.AppliedTheme));
                xeDi.Add(new XAttribute("lastlogon", di.LastLogon.ToString(CultureInfo.InvariantCulture)));
                xeDetails.Add(xeDi);
            }
            return xeDetails.ToString();
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise every child of the root becomes a record
        /// whatever its element name, and malformed XML or an unparsable time throws.
        /// </summary>
        public static AdminLoginDetails GetInstancFromXmlStr(string xmlStr)
        {
            AdminLoginDetails details = null;

            if (!string.IsNullOrEmpty(xmlStr))
            {
                details = new AdminLoginDetails();
                XElement xeDetails = XElement.Parse(xmlStr);

                foreach (XElement xeDi in xeDetails.Elements())
                {
                    AdminLoginInfo di = new AdminLoginInfo();
                    di.UserId = (string)(xeDi.Attribute("id") ?? new XAttribute("id", string.Empty));
                    di.Scope = (string)(xeDi.Attribute("scope") ?? new XAttribute("scope", string.Empty));
                    di.AppliedTheme = (xeDi.Attribute("theme") ?? new XAttribute("theme", "blue")).Value;
                    di.LastLogon = DateTime.Parse((string)(xeDi.Attribute("lastlogon") ?? new XAttribute("lastlogon", DateTime.MinValue.ToString(CultureInfo.InvariantCulture))), CultureInfo.InvariantCulture);
                    details.Logins.Add(di);
                }
            }
            return details;
        }

        public AdminLoginDetails()
        {
            Logins = new List<AdminLoginInfo>();
        }
    }
}
