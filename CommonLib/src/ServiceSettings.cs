/*
 * Stores the service's TCP port, shortcut flag and installation date in an XML file. Save passes
 * the date through GetEncryptPasswordString, and Load passes the stored text through
 * GetDecryptedPasswordString before parsing it. Load returns null when the file is missing;
 * otherwise it fills in a default for each absent element.
 */
using System;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;
using System.Globalization;

namespace CommonLib
{
    public class ServiceSettings
    {
        private const string rootElt = "servicesettings";
        private const string portElt = "port";
        private const string dateElt = "date";
        private const string shortcutElt = "shortcut";
        public int TcpPort;
        public bool ShortCutForAll;
        public DateTime InstalledDate;

        public void Save(string filePath)
        {
            XElement elt = new XElement(rootElt);

            elt.Add(new XElement(portElt, TcpPort));
            elt.Add(new XElement(shortcutElt, ShortCutForAll));
            // The date is formatted with the invariant culture so that Load, which parses with the
            // same culture, reads it the same way whatever the machine's regional settings are.
            elt.Add(new XElement(dateElt, InstalledDate.ToString(CultureInfo.InvariantCulture).GetEncryptPasswordString()));
            elt.Save(filePath);
        }

        public static ServiceSettings Load(string filePath)
        {
            ServiceSettings ns = null;

            XElement elt = null;

            if (System.IO.File.Exists(filePath))
            {
                elt = XElement.Load(filePath);
                ns = new ServiceSettings();
            }
            else
            {
                ns = null;
            }

            if (ns != null)
            {
                ns.ShortCutForAll = bool.Parse(elt.Element(shortcutElt)?.Value ?? new XElement(shortcutElt, false).Value);
                // A port element that is present but not numeric makes int.Parse throw rather than
                // fall back to 8880.
                ns.TcpPort = int.Parse(elt.Element(portElt)?.Value ?? new XElement(portElt, 8880).Value);
                XElement dateElt = elt.Element(ServiceSettings.dateElt);
                // A missing date is replaced by DateTime.MinValue as plain invariant text, which
                // still goes through the decryption helper below. Any text that then fails to
                // parse also ends up as DateTime.MinValue.
                if (dateElt == null)
                    dateElt = new XElement(ServiceSettings.dateElt, DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
                // TryParse writes into InstalledDate through out. The conditional then keeps that
                // value, or resets it to MinValue when parsing fails.
                ns.InstalledDate = DateTime.TryParse(dateElt.Value.GetDecryptedPasswordString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out ns.InstalledDate) ? ns.InstalledDate : DateTime.MinValue;
            }
            return ns;
        }

        /// <summary>
        /// InstalledDate keeps the DateTime default, which equals DateTime.MinValue, until it is
        /// assigned or loaded.
        /// </summary>
        public ServiceSettings()
        {
            TcpPort = 8880;
        }
    }
}
