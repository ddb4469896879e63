/*
 * Holds mail server connection settings and moves them to and from XML whose root has one child
 * element per field. ConvertClassObjToXml writes the password encrypted through PasswordUtil.
 * ConvertXmlToClass, which reads from a string, and Load, which reads from the configured file
 * path, both decrypt the password and apply the same element-by-element parsing and fallbacks. A
 * change to either reader should therefore be matched in the other and in the writer.
 */
using System;
using System.IO;
using System.Xml.Linq;
using GeneralLib.PasswordUtil;

namespace CommonLib
{
    public class MailServerConfiguration
    {
        #region Member variables
        /// <summary>
        /// These strings are used as child element names by the writer and by both readers.
        /// </summary>
        public static readonly string attrHost = "host";
        public static readonly string attrPort = "port";
        public static readonly string attrTimeout = "timeout";
        public static readonly string attrSender = "sender";
        public static readonly string attrUser = "user";
        public static readonly string attrPwd = "pwd";
        public static readonly string attrSsl = "ssl";
        public string HostName;
        public int Port;
        public int TimeOut;
        public string SenderId;
        public string LoginMailId;
        public string LoginPassword;
        public bool EnableSSL;

        #endregion

        #region Convert object to xml
        /// <summary>
        /// Returns the formatted XML text rather than the element, and the password appears in it
        /// only in encrypted form.
        /// </summary>
        public string ConvertClassObjToXml()
        {
            XElement xElements = new XElement("mailserverconfiguration");
            xElements.Add(new XElement(attrHost, HostName));
            xElements.Add(new XElement(attrPort, Port));
            xElements.Add(new XElement(attrTimeout, TimeOut));
            xElements.Add(new XElement(attrSender, SenderId));
            xElements.Add(new XElement(attrUser, LoginMailId));
            xElements.Add(new XElement(attrPwd, PasswordUtil.GetEncryptPasswordString(LoginPassword)));
            xElements.Add(new XElement(attrSsl, EnableSSL));
            return xElements.ToString();
        }
        #endregion

        #region COnvert XML string to class Object
        /// <summary>
        /// A missing element takes a fallback: port 25, timeout 100, SSL false, and empty text for
        /// the rest. An element that is present but has empty or non-numeric text makes int.Parse
        /// or bool.Parse throw. Any exception is printed and swallowed, so the caller gets an
        /// object whose earlier fields are parsed and whose later ones keep constructor values. For
        /// example, a bad port leaves HostName set, Port at 0 and TimeOut at 100.
        /// </summary>
        public static MailServerConfiguration ConvertXmlToClass(string xmlStr)
        {
            MailServerConfiguration objMailConfiguration = new MailServerConfiguration();

            try
            {
                XElement xmlRoot = XElement.Parse(xmlStr);
                objMailConfiguration.HostName = (xmlRoot.Element(attrHost) ?? new XElement(attrHost, String.Empty)).Value;
                objMailConfiguration.Port = int.Parse((xmlRoot.Element(attrPort) ?? new XElement(attrPort, "25")).Value);
                objMailConfiguration.TimeOut = int.Parse((xmlRoot.Element(attrTimeout) ?? new XElement(attrTimeout, "100")).Value);
                objMailConfiguration.SenderId = (xmlRoot.Element(attrSender) ?? new XElement(attrSender, String.Empty)).Value;
                objMailConfiguration.LoginMailId = (xmlRoot.Element(attrUser) ?? new XElement(attrUser, String.Empty)).Value;
                objMailConfiguration.LoginPassword = (PasswordUtil.GetDecryptedPasswordString((xmlRoot.Element(attrPwd) ?? new XElement(attrPwd, String.Empty)).Value));
                objMailConfiguration.EnableSSL = bool.Parse((xmlRoot.Element(attrSsl) ?? new XElement(attrSsl, "false")).Value);
            }

            catch (Exception excp)
            {
                Console.WriteLine(excp.Message);
            }
            return objMailConfiguration;
        }
        #endregion

        #region Load MailServer Parameters
        /// <summary>
        /// Returns null when the configuration file does not exist. Otherwise it returns a new
        /// object filled as far as parsing got before any exception, the same way ConvertXmlToClass
        /// does.
        /// </summary>
        public static MailServerConfiguration Load()
        {
            MailServerConfiguration objMailConfiguration = null;
            if (File.Exists(CommonVariables.GetMailServerConfigurationFilePath))
            {
                objMailConfiguration = new MailServerConfiguration();
                try
                {
                    XElement xmlRoot = XElement.Load(CommonVariables.GetMailServerConfigurationFilePath);
                    objMailConfiguration.HostName = (xmlRoot.Element(attrHost) ?? new XElement(attrHost, String.Empty)).Value;
                    objMailConfiguration.Port = int.Parse((xmlRoot.Element(attrPort) ?? new XElement(attrPort, "25")).Value);
                    objMailConfiguration.TimeOut = int.Parse((xmlRoot.Element(attrTimeout) ?? new XElement(attrTimeout, "100")).Value);
                    objMailConfiguration.SenderId = (xmlRoot.Element(attrSender) ?? new XElement(attrSender, String.Empty)).Value;
                    objMailConfiguration.LoginMailId = (xmlRoot.Element(attrUser) ?? new XElement(attrUser, String.Empty)).Value;
                    objMailConfiguration.LoginPassword = (PasswordUtil.GetDecryptedPasswordString((xmlRoot.Element(attrPwd) ?? new XElement(attrPwd, String.Empty)).Value));
                    objMailConfiguration.EnableSSL = bool.Parse((xmlRoot.Element(attrSsl) ?? new XElement(attrSsl, "false")).Value);
                }

                catch (Exception excp)
                {
                    Console.WriteLine(excp.Message);
                    return objMailConfiguration;
                }
            }
            return objMailConfiguration;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only HostName and TimeOut are set here. Port stays 0 and the other strings stay null
        /// until a reader fills them, which differs from the readers' port fallback of 25.
        /// </summary>
        public MailServerConfiguration()
        {
            HostName = string.Empty;
            TimeOut = 100;
        }
        #endregion
    }
}
