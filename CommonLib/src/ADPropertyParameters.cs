/*
 * Holds one directory property's descriptive settings and current value, and converts it to and
 * from a single property element with one attribute per field. GetXmlFromInstance writes the
 * attributes and GetInstanceFromXml reads them back, so the attribute names in both methods must
 * stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib
{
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

        /// <summary>
        /// Every field must be non-null here, because a null Options list fails at ToArray and the
        /// XAttribute constructor rejects a null value.
        /// </summary>
        public XElement GetXmlFromInstance()
        {
            XElement xmlProperty;

            xmlProperty = new XElement(XName.Get("property"));
            xmlProperty.Add(new XAttribute("ldap", LdapName));
            xmlProperty.Add(new XAttribute("display", DisplayName));
            // Options are joined with semicolons, so [a, b] becomes a;b, while an empty list
            // writes an empty string that reads back as a list holding one empty string.
            xmlProperty.Add(new XAttribute("options", string.Join(";", Options.ToArray())));
            xmlProperty.Add(new XAttribute("help", HelpInfo));
            xmlProperty.Add(new XAttribute("editable", Editable));
            xmlProperty.Add(new XAttribute("type", PropertyType));
            xmlProperty.Add(new XAttribute("value", Value));

            return xmlProperty;
        }
        #endregion

        #region Convert XML to Class Object
        /// <summary>
        /// A missing attribute falls back to an empty string. That works for the text fields, but
        /// Enum.Parse and bool.Parse throw on empty text, so type and editable must be present.
        /// Value always comes back as a string.
        /// </summary>
        public static ADPropertyParameters GetInstanceFromXml(XElement eltAttr)
        {
            ADPropertyParameters objProp;

            objProp = new ADPropertyParameters();
            objProp.DisplayName = (eltAttr.Attribute("display") ?? new XAttribute("display", string.Empty)).Value;
            objProp.LdapName = (eltAttr.Attribute("ldap") ?? new XAttribute("ldap", string.Empty)).Value;
            objProp.Value = (eltAttr.Attribute("value") ?? new XAttribute("value", string.Empty)).Value;
            objProp.PropertyType = (ADPropertyType)Enum.Parse(
                typeof(ADPropertyType),
                (eltAttr.Attribute("type") ?? new XAttribute("type", string.Empty)).Value,
                true);
            objProp.HelpInfo = (eltAttr.Attribute("help") ?? new XAttribute("help", string.Empty)).Value;
            objProp.Options = (eltAttr.Attribute("options") ?? new XAttribute("options", string.Empty)).Value.Split(';').ToList();
            objProp.Editable = bool.Parse((eltAttr.Attribute("editable") ?? new XAttribute("editable", string.Empty)).Value);

            return objProp;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// PropertyType and Editable keep their default values, and the rest start empty, so a
        /// fresh instance can be serialized.
        /// </summary>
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
