/*
 * Converts license records between XML and objects. ConvertLicStrToClass takes the text of a key
 * child, passes it through PasswordUtil.GetDecryptedPasswordString, and hands the result to
 * ConvertXmlToClass, which reads the domain name, date range and key from its attributes. The
 * encoded key is then kept in LicKey. ConvertXmlToClasses does this for each license child of a
 * root element. ConvertLicClassesIntoFile writes each record's key into a license element under
 * one licenses root. Parse errors are printed to the console, and partial results are returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;
using System.Globalization;

namespace CommonLib
{
    public class LicenseInfo
    {
        /// <summary>
        /// These are the XML names shared by reading and writing. license and licenses name
        /// elements, and the others name attributes or child elements.
        /// </summary>
        public static readonly string attrDomainName = "domainname";
        public static readonly string attrValidFrom = "validfrom";
        public static readonly string attrValidTo = "validuntil";
        public static readonly string attrLicKey = "key";
        public static readonly string attrLicenses = "licenses";
        public static readonly string attrLic = "license";

        public string DomainName ;
        public DateTime ValidFrom ;
        public DateTime ValidUntil ;
        public string LicKey ;

        /// <summary>
        /// Each license child is serialized again and parsed on its own. An exception ends the loop
        /// but keeps the records already added, so a bad third entry returns two records.
        /// </summary>
        public static List<LicenseInfo> ConvertXmlToClasses(string xmlStr)
        {
            List<LicenseInfo> listofLics = new List<LicenseInfo>();

            try
            {
                XElement lic = XElement.Parse(xmlStr);

                foreach (XElement ll in lic.Elements(attrLic))
                {
                    listofLics.Add(ConvertLicStrToClass(ll.ToString()));
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }

            return listofLics;
        }

        public XElement ConvertClassObjToXml(LicenseInfo lic)
        {
            XElement temp ;

            temp = new XElement(attrLic);
            temp.Add(new XAttribute(attrDomainName, lic.DomainName));
            // Invariant culture lets ConvertXmlToClass parse these dates back whatever the
            // machine's culture is.
            temp.Add(new XAttribute(attrValidFrom, lic.ValidFrom.ToString(CultureInfo.InvariantCulture)));
            temp.Add(new XAttribute(attrValidTo, lic.ValidUntil.ToString(CultureInfo.InvariantCulture)));
            temp.Add(new XAttribute(attrLicKey, lic.LicKey));

            return temp ;
        }

        public XElement ConvertLicClassesIntoFile(List<LicenseInfo> listofLics)
        {
            XElement temp = new XElement(attrLicenses);

            foreach (LicenseInfo l in listofLics)
            {
                // ConvertLicStrToXml returns a licenses wrapper, so only its license child is
                // added here to keep a single root.
                temp.Add(ConvertLicStrToXml(l).Element(attrLic));
            }

            return temp;
        }

        public XElement ConvertLicStrToXml(LicenseInfo lic)
        {
            XElement lics = null, temp =null ;

            lics = new XElement(attrLicenses);
            temp = new XElement(attrLic);
            temp.Add(new XElement(attrLicKey, lic.LicKey));
            lics.Add(temp);

            return lics;
        }

        public static LicenseInfo ConvertXmlToClass(string xmlStr)
        {
            LicenseInfo lic = new LicenseInfo() ;

            try
            {
                XElement xml = XElement.Parse(xmlStr);
                // A missing attribute throws and leaves later fields at their defaults, for
                // example ValidUntil stays DateTime.MinValue.
                lic.DomainName = xml.Attribute(attrDomainName).Value;
                lic.ValidFrom = DateTime.Parse(xml.Attribute(attrValidFrom).Value, CultureInfo.InvariantCulture);
                lic.ValidUntil = DateTime.Parse(xml.Attribute(attrValidTo).Value, CultureInfo.InvariantCulture);
                // A missing key attribute gives an empty key instead of throwing.
                lic.LicKey = (xml.Attribute(attrLicKey) ?? (new XAttribute(attrLicKey, ""))).Value;
            }
            catch (Exception e) { Console.WriteLine(e.Message); }

            return lic;
        }


        public static LicenseInfo ConvertLicStrToClass(string xmlStr)
        {
            LicenseInfo lic = new LicenseInfo() ;

            try
            {
                XElement xml = XElement.Parse(xmlStr);
                // Accepts either a licenses wrapper around a license or a license element with the
                // key child directly under it.
                if (xml.Element(attrLic) != null)
                {
                    lic = (LicenseInfo)ConvertXmlToClass(PasswordUtil.GetDecryptedPasswordString(xml.Element(attrLic).Element(attrLicKey).Value) );
                    // Replaces the decoded key with the encoded input text, so ConvertLicStrToXml
                    // writes back the same key.
                    lic.LicKey = xml.Element(attrLic).Element(attrLicKey).Value;
                }
                else
                {
                    lic=(LicenseInfo) ConvertXmlToClass(PasswordUtil.GetDecryptedPasswordString(xml.Element(attrLicKey).Value) );
                    lic.LicKey = xml.Element(attrLicKey).Value;
                }
            }
            catch (Exception e) { Console.WriteLine(e.Message); }

            return lic;
        }

        /// <summary>
        /// Text fields start empty, so a failed parse returns non-null strings.
        /// </summary>
        public LicenseInfo()
        {
            LicKey = string.Empty;
            DomainName = string.Empty;
        }
    }
}
