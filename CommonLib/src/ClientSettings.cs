/*
 * Stores client connection and site settings as a flat XML document with one child element per
 * field under the root. Save writes every field. The static Load reads each child back by name,
 * uses a default value for each child that is absent, and returns null when the file does not
 * exist. Both methods use the same element-name constants, so the file Save writes is the file
 * Load expects.
 */
using System.Xml.Linq;
using GeneralLib.PasswordUtil;

namespace CommonLib
{
    public class ClientSettings
    {
        private const string rootElt = "clientsettings";
        private const string portElt = "port";
        private const string serverElt = "server";
        private const string shortcutElt = "shortcut";

        //VPN Site start
        private const string isSiteElt = "issite";
        private const string sitePortElt = "siteport";
        private const string siteNameElt = "site";
        private const string appNameElt = "app";
        private const string appPoolNameElt = "pool";
        private const string siteIdElt = "id";
        //VPN Site end

        public string ServerName;
        public int TcpPort;
        public bool ShortCutForAll;

        //VPN Site start
        public bool IsSite;
        public int SitePort;
        public string SiteName;
        public string AppName;
        public string AppPoolName;
        public int SiteId;
        //VPN Site end

        public void Save(string filePath)
        {
            // The order of the children does not matter to Load, because it looks each element up
            // by name.
            XElement elt = new XElement(rootElt);

            elt.Add(new XElement(portElt, TcpPort));
            elt.Add(new XElement(serverElt, ServerName));
            elt.Add(new XElement(shortcutElt, ShortCutForAll));

            //VPN Site start
            elt.Add(new XElement(isSiteElt, IsSite));
            elt.Add(new XElement(sitePortElt, SitePort));
            elt.Add(new XElement(siteNameElt, SiteName));
            elt.Add(new XElement(appNameElt, AppName));
            elt.Add(new XElement(appPoolNameElt, AppPoolName));
            elt.Add(new XElement(siteIdElt, SiteId));
            //VPN Site end

            elt.Save(filePath);
        }

        public static ClientSettings Load(string filePath)
        {
            ClientSettings cs = null;

            XElement elt = null;

            if (System.IO.File.Exists(filePath))
            {
                elt = XElement.Load(filePath);
                cs = new ClientSettings();
                // A missing numeric element falls back to the text of a temporary element that
                // holds the default, so a missing <siteport> reads as "81". An element that is
                // present but not an integer makes int.Parse throw a FormatException instead of
                // falling back.
                cs.SitePort = int.Parse(elt.Element(sitePortElt)?.Value ?? new XElement(sitePortElt, 81).Value);
                cs.SiteId = int.Parse(elt.Element(siteIdElt)?.Value ?? new XElement(siteIdElt, 1).Value);

                cs.TcpPort = int.Parse(elt.Element(portElt)?.Value ?? new XElement(portElt, 8880).Value);
            }
            else
            {
                cs = null;
            }
                        
            // cs is non-null only when the file was loaded, so elt is always set when this block
            // runs.
            if (cs != null)
            {
                // bool.Parse accepts the "true"/"false" text that Save writes for booleans,
                // ignoring case.
                cs.ShortCutForAll = bool.Parse(elt.Element(shortcutElt)?.Value ?? new XElement(shortcutElt, false).Value);
                
                //VPN Site start
                cs.IsSite = bool.Parse(elt.Element(isSiteElt)?.Value ?? new XElement(isSiteElt, true).Value);
                
                // String fields take the stored text as it is: an empty element gives an empty
                // string, and only a missing element gets the default. ServerName below follows
                // the same rule, so a <server/> saved while ServerName was null reads back as ""
                // rather than "localhost".
                cs.SiteName = (elt.Element(siteNameElt)?.Value ?? new XElement(siteNameElt, "BELLARIA AD Network Manager").Value);
                cs.AppName = (elt.Element(appNameElt)?.Value ?? new XElement(appNameElt, "ADManager").Value);
                cs.AppPoolName = (elt.Element(appPoolNameElt)?.Value ?? new XElement(appPoolNameElt, "AdSysNet4").Value);
                //VPN Site end

                cs.ServerName = (string)(elt.Element(serverElt) ?? new XElement(serverElt, "localhost"));
            }

            return cs;
        }

        /// <summary>
        /// These defaults match the fallbacks in Load. ServerName stays null and ShortCutForAll
        /// stays false until they are assigned or loaded.
        /// </summary>
        public ClientSettings()
        {
            TcpPort = 8880;

            //VPN Site start
            IsSite = true;
            SiteId = 1;
            SitePort = 81;
            SiteName = "BELLARIA AD Network Manager";
            AppName = "ADManager";
            AppPoolName = "AdSysNet4";
            //VPN Site end
        }
    }
}
