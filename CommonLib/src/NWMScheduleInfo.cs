/*
 * Holds one group of computer GUIDs, a feature code and run-as credentials, and converts them to
 * and from a "sysman" element. The password is encrypted through PasswordUtil on write and
 * decrypted on read, so the XML never holds it as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;

namespace CommonLib
{
    public class NWMScheduleInfo
    {
        public List<string> CompGuids;
        public int FeaturesCode;
        public string RunAs;
        public string Password;
        

        /// <summary>
        /// Non-null defaults let GetXmlStringFromInstance join CompGuids and write attributes
        /// without extra null checks. FeaturesCode stays 0 here, whereas parsing falls back to 1.
        /// </summary>
        public NWMScheduleInfo()
        {
            this.CompGuids = new List<string>();
            this.RunAs = string.Empty;
            this.Password = string.Empty;
        }



        public string GetXmlStringFromInstance()
        {
            XElement xe = new XElement("sysman");
            xe.Add(new XAttribute("comps", string.Join(",", this.CompGuids.ToArray())));
            xe.Add(new XAttribute("features", this.FeaturesCode));
            xe.Add(new XAttribute("runas", this.RunAs));
            xe.Add(new XAttribute("pwd", PasswordUtil.GetEncryptPasswordString(this.Password)));

            return xe.ToString();
        }
        public static NWMScheduleInfo GetInstanceFromXmlStr(string xmlStr)
        {
            NWMScheduleInfo instance = new NWMScheduleInfo();
            XElement xe = XElement.Parse(xmlStr);
            // An empty or missing comps attribute gives a list with one empty string rather than
            // an empty list.
            instance.CompGuids = ((string)(xe.Attribute("comps") ?? new XAttribute("comps", string.Empty))).Split(',').ToList();
            instance.RunAs = (string)(xe.Attribute("runas") ?? new XAttribute("runas", string.Empty));
            instance.Password = (string)(xe.Attribute("pwd") ?? new XAttribute("pwd", string.Empty));
            try
            {
                // Empty passwords skip decryption. If decryption throws, the catch keeps the raw
                // attribute text as Password.
                instance.Password = (string.IsNullOrEmpty(instance.Password)) ? instance.Password : PasswordUtil.GetDecryptedPasswordString(instance.Password);
            }
            catch { }
            // A missing features attribute counts as 1, and a non-numeric value makes Int32.Parse
            // throw.
            instance.FeaturesCode = Int32.Parse((string)(xe.Attribute("features") ?? new XAttribute("features", 1)));
            return instance;
        }
    }
}
