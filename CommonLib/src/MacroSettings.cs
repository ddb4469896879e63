/*
 * Keeps macro tokens mapped to descriptions, loaded from and saved to one of two XML files chosen
 * by the isNotify flag, with true picking the actions file. Load reads each child element's val
 * and desc attributes and ignores any read or parse error. It then adds the built-in defaults only
 * for tokens still absent, so file entries keep their own descriptions. Save writes the whole
 * dictionary back to the same file and reports failure through its message.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace CommonLib
{
    public class MacroSettings
    {
        public Dictionary<string, string> Macros = new Dictionary<string, string>();

        /// <summary>
        /// Built anew on each read, so a caller's changes never reach later loads; it holds the
        /// management set plus groups, admin and password.
        /// </summary>
        static Dictionary<string, string> defNotifyMacros
        {
            get
            {
                var macros = new Dictionary<string, string>();
                macros["<<samaccountname>>"] = "User logon name";
                macros["<<displayname>>"] = "Display name";
                macros["<<cn>>"] = "Common name";
                // This is a single key covering both tokens.
                macros["<<givenname>> <<sn>>"] = "Full name";
                macros["<<groups>>"] = "Groups joined/unjoined";
                macros["<<admin>>"] = "The administrator who is doing the action";
                macros["<<password>>"] = "Password set";
                return macros;
            }
        }

        static Dictionary<string, string> defMgmtMacros
        {
            get
            {
                Dictionary<string, string> macros = new Dictionary<string, string>();
                macros["<<samaccountname>>"] = "User logon name";
                macros["<<displayname>>"] = "Display name";
                macros["<<cn>>"] = "Common name";
                macros["<<givenname>> <<sn>>"] = "Full name";
                return macros;
            }
        }

        public static MacroSettings Load(bool isNotify)
        {
            MacroSettings instance = new MacroSettings();
            string filePath;

            if (!isNotify)
            {
                filePath = CommonVariables.GetMacroManagementFilePath;
            }
            else
            {
                filePath = CommonVariables.GetMacroActionsFilePath;
            }

            if (System.IO.File.Exists(filePath))
            {
                // A failure partway keeps the entries read before it.
                try
                {
                    var xelementRootAll = XElement.Load(filePath);

                    foreach (var xeMacro in xelementRootAll.Elements())
                    {
                        // Indexer assignment means a repeated val keeps its last desc, and a
                        // missing val yields an empty-string key.
                        instance.Macros[(string)(xeMacro.Attribute("val") ?? new XAttribute("val", string.Empty))]
                            = (string)(xeMacro.Attribute("desc") ?? new XAttribute("desc", string.Empty));
                    }
                }
                catch
                {
                }
            }

            foreach (var mcr in (isNotify ? defNotifyMacros : defMgmtMacros))
            {
                // For example, if the file maps <<cn>> to Name, Name stays, while a token missing
                // from the file, such as <<displayname>>, gets Display name.
                if (instance.Macros.ContainsKey(mcr.Key))
                {
                    continue;
                }
                instance.Macros[mcr.Key] = mcr.Value;
            }
            return instance;
        }

        public bool Save(bool isNotify, out string message)
        {
            bool blnRetVal = false;
            message = string.Empty;

            try
            {
                XElement xeAll = new XElement("macros");

                foreach (var nameValue in Macros)
                {
                    XElement xeMacro = new XElement("macro");
                    xeMacro.Add(new XAttribute("val", nameValue.Key));
                    xeMacro.Add(new XAttribute("desc", nameValue.Value));
                    xeAll.Add(xeMacro);
                }

                xeAll.Save(isNotify ? CommonVariables.GetMacroActionsFilePath : CommonVariables.GetMacroManagementFilePath);
                // Reached only when the save did not throw; otherwise false returns with the
                // exception message.
                blnRetVal = true;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return blnRetVal;
        }
    }
}
