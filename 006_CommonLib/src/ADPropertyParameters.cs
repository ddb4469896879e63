using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib
{
    /// <summary>
    /// Describes one directory account property and maps it to a "property" element whose fields
    /// are all attributes.
    /// </summary>
    public class ADPropertyParameters
    {
        #region Memeber variables

        public string LdapName;
        public string DisplayName;
        public List<string> Options;
        public object Value;
        public ADPropertyType PropertyType;
        public bool Editable;
        public string HelpInfo;

        #endregion

        #region Convert class object to XML Object

        public XElement GetXmlFromInstance()
        {
            XElement xmlProperty;

            xmlProperty = new XElement(XName.Get("property"));
            xmlProperty.Add(new XAttribute((XName)"ldap", LdapName));
            xmlProperty.Add(new XAttribute((XName)"display", DisplayName));
            // Options are joined with ';', so an option containing ';' splits into two on reading;
            // an empty list gives "".
            xmlProperty.Add(new XAttribute((XName)"options", string.Join(";", Options.ToArray())));
            xmlProperty.Add(new XAttribute((XName)"help", HelpInfo));
            xmlProperty.Add(new XAttribute((XName)"editable", Editable));
            xmlProperty.Add(new XAttribute((XName)"type", PropertyType));
            // Value is written as an attribute, so it comes back as its string form only.
            xmlProperty.Add(new XAttribute("value", Value));

            return xmlProperty;
        }
        #endregion

        #region Convert XML to Class Object
        /// <summary>
        /// Missing attributes become empty strings, but an empty "type" makes Enum.Parse throw and
        /// an empty "editable" makes bool.Parse throw, so both must be present.
        /// </summary>
        public static ADPropertyParameters GetInstanceFromXml(XElement eltAttr)
        {
            ADPropertyParameters objProp;

            objProp = new ADPropertyParameters();
            objProp.DisplayName = (eltAttr.Attribute((XName)"display") ?? new XAttribute((XName)"display", string.Empty)).Value;
            objProp.LdapName = (string)(eltAttr.Attribute((XName)"ldap") ?? new XAttribute((XName)"ldap", string.Empty)).Value;
            objProp.Value = (eltAttr.Attribute((XName)"value") ?? new XAttribute((XName)"value", string.Empty)).Value;
            // The type name is matched ignoring case.
            objProp.PropertyType = (ADPropertyType)Enum.Parse(
                typeof(ADPropertyType),
                (String)(eltAttr.Attribute((XName)"type") ?? new XAttribute((XName)"type", string.Empty)).Value,
                true);
            objProp.HelpInfo = (eltAttr.Attribute((XName)"help") ?? new XAttribute((XName)"help", string.Empty)).Value;
            // An empty or missing options attribute yields a list holding one empty string, not an
            // empty list.
            objProp.Options = ((string)(eltAttr.Attribute((XName)"options") ?? new XAttribute((XName)"options", string.Empty)).Value).Split(';').ToList();
            objProp.Editable = bool.Parse((String)(eltAttr.Attribute((XName)"editable") ?? new XAttribute((XName)"editable", string.Empty)).Value);

            return objProp;
        }
        #endregion

        #region Constructor
        public ADPropertyParameters()
        {
            DisplayName = string.Empty;
            LdapName = string.Empty;
            Options = new List<string>();
            Value = string.Empty;
            HelpInfo = string.Empty;
        }
        #endregion
    }
}
