/*
 * Reads and writes the notification and general options as one XML file, holding mail templates
 * and restore, delete, export and search options. Load picks the default or the current file path
 * and starts from a fresh instance whose field initializers serve as defaults. It then reads each
 * optional section, substituting a placeholder element wherever a node is absent, so missing or
 * unparsable values fall back to fixed defaults. Save rebuilds every section from the fields and
 * always writes to the current path, never the default one. The element names in Load and Save
 * must match for values to round-trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace CommonLib
{
    public class MailContentSettings
    {
        /// <summary>
        /// Filled by Load in the order the content nodes appear in the file, and written back by
        /// Save in list order.
        /// </summary>
        public List<MailContentPars> MailContents = new List<MailContentPars>();
        public string DefMacroValue = string.Empty;
        public bool UseDefMacroValue;
        /// <summary>
        /// Kept as "mail" when the file or its settings section is absent; Load uses the same value
        /// when only the usermailattr element is missing.
        /// </summary>
        public string UserNotifyLdapAttr = "mail";
        public bool EnableFailedNotifyToAdmins;
        /// <summary>
        /// Load replaces this list outright with the parsed adminids value.
        /// </summary>
        public List<string> AdminIdForFailedNotify = new List<string>();
        public RestoreSettings RestoreSetting = new RestoreSettings();
        public DeleteSettings DeleteSetting = new DeleteSettings();
        public bool CaseSensitiveSearch;
        /// <summary>
        /// Stays OnlyVisible unless a save section supplies a parsable saveoption.
        /// </summary>
        public ExportOptions ExportOption = ExportOptions.OnlyVisible;
        /// <summary>
        /// Loads mail content messages from file.
        /// </summary>
        /// <param name="isDefault">Use default path to load.</param>
        public static MailContentSettings Load(bool isDefault)
        {
            MailContentSettings settings = new MailContentSettings();
            string path;
            // With isDefault true the settings come from the default file, but Save still writes
            // to the current path, so saving after a default load replaces the current file.
            if(isDefault)
            {
                path = CommonVariables.GetDefaultMailContentFilePath;
            }
            else
            {
                path = CommonVariables.GetMailContentFilePath;
            }
            // With no file at the path, the new instance is returned with only its field
            // initializer values. Malformed XML makes XElement.Load throw, and Load has no catch,
            // so the exception reaches the caller.
            if(File.Exists(path))
            {
                XElement root = XElement.Load(path);
                #region Load Contents
                // An absent contents node becomes an empty placeholder, so the loop below runs
                // zero times instead of hitting a null.
                var contents = root.Element(XName.Get("contents")) ?? new XElement(XName.Get("contents"), string.Empty);
                // Every child is read whatever its name; Save names each one "content", and each
                // also holds an inner content element with the body text.
                foreach (var content in contents.Elements())
                {
                    MailContentPars eachContent = new MailContentPars();
                    eachContent.Subject = (content.Element(XName.Get("subject")) ?? new XElement(XName.Get("subject"), string.Empty)).Value;
                    // Enum.TryParse also accepts numeric text, including values the enum does not
                    // define. A missing element, or text that fails to parse, gives Optional.
                    eachContent.NotifyOption = Enum.TryParse((content.Element(XName.Get("usernotifymode")) ?? new XElement(XName.Get("usernotifymode"), "Optional")).Value, out eachContent.NotifyOption)
                        ? eachContent.NotifyOption
                        : NotificationOptions.Optional;

                    // A missing action, or stored text that fails to parse, gives Reset.
                    eachContent.AdAction = Enum.TryParse((content.Element("action") ?? new XElement(XName.Get("action"), ADAction.Reset)).Value, out eachContent.AdAction) ? eachContent.AdAction
                        : ADAction.Reset;
                    settings.MailContents.Add(eachContent);
                    // A content node with no inner content element gets an empty body.
                    eachContent.Content = (content.Element(XName.Get("content")) ?? new XElement(XName.Get("content"), string.Empty)).Value;
                } 
                #endregion
                #region Load Settings
                // The root element's name is not checked; only its child sections are looked up by
                // name.
                var settingsnode = root.Element(XName.Get("settings"));
                if (settingsnode != null)
                {
                    settings.UserNotifyLdapAttr = (settingsnode.Element(XName.Get("usermailattr")) ?? new XElement("usermailattr", "mail")).Value;
                    // Boolean.TryParse ignores case, so both "true", as Save writes it, and "True"
                    // are accepted; anything else gives false.
                    settings.UseDefMacroValue = Boolean.TryParse((settingsnode.Element("usedefmacro") ?? new XElement("usedefmacro", false.ToString())).Value, out settings.UseDefMacroValue) ? settings.UseDefMacroValue : false;
                    settings.DefMacroValue = (settingsnode.Element(XName.Get("defmacroval")) ?? new XElement("defmacroval", "")).Value;
                    settings.EnableFailedNotifyToAdmins = Boolean.TryParse((settingsnode.Element(XName.Get("enablefailedadminnotify")) ?? new XElement(XName.Get("enablefailedadminnotify"), Boolean.FalseString)).Value, out settings.EnableFailedNotifyToAdmins) ? settings.EnableFailedNotifyToAdmins : false;
                    // Spaces are removed before splitting on commas, so "a1, b2" becomes ["a1",
                    // "b2"]. An empty or missing value gives a one-item list holding an empty
                    // string, not an empty list.
                    settings.AdminIdForFailedNotify = (settingsnode.Element(XName.Get("adminids")) ?? new XElement(XName.Get("adminids"), "")).Value.Replace(" ", string.Empty).Split(',').ToList();
                }
                #endregion
                #region Load Restore
                var restorenode = root.Element(XName.Get("restore"));
                if(restorenode != null)
                {
                    // An empty string here is what Save writes back when no container is set.
                    settings.RestoreSetting.AlwaysRestoreContainer = (restorenode.Element(XName.Get("alwaysrestorecontainer")) ?? new XElement(XName.Get("alwaysrestorecontainer"), string.Empty)).Value;
                    settings.RestoreSetting.AlwaysRestoreToDefaultContainer = bool.TryParse((restorenode.Element(XName.Get("alwaysrestoredefault")) ?? new XElement(XName.Get("alwaysrestoredefault"), Boolean.FalseString)).Value, out settings.RestoreSetting.AlwaysRestoreToDefaultContainer) ? settings.RestoreSetting.AlwaysRestoreToDefaultContainer : false;
                    settings.RestoreSetting.RestoreChildObjectsForContainer = Boolean.TryParse((restorenode.Element(XName.Get("restorechilds")) ?? new XElement(XName.Get("restorechilds"), Boolean.FalseString)).Value, out settings.RestoreSetting.RestoreChildObjectsForContainer) ? settings.RestoreSetting.RestoreChildObjectsForContainer : false;
                    // The placeholder holds the enum value, whose text is its name, so a missing
                    // element parses to SkipRestore, as does text that fails to parse.
                    settings.RestoreSetting.RestoreOption = Enum.TryParse<RestoreOptions>((restorenode.Element(XName.Get("restoreoption")) ?? new XElement(XName.Get("restoreoption"), RestoreOptions.SkipRestore)).Value, out settings.RestoreSetting.RestoreOption) ? settings.RestoreSetting.RestoreOption
                        : RestoreOptions.SkipRestore;
                    // Missing element gives an empty container string.
                    settings.RestoreSetting.UseThisContainerWhenLKPNotAvail = (restorenode.Element(XName.Get("lkpnotavailcontainer")) ?? new XElement(XName.Get("lkpnotavailcontainer"), "")).Value;
                }
                #endregion
                #region Load Delete
                var deletenode = root.Element(XName.Get("delete"));
                if(deletenode != null)
                {
                    settings.DeleteSetting.AllowToDeleteContainers = Boolean.TryParse((deletenode.Element(XName.Get("allowdeletecontainer")) ?? new XElement(XName.Get("allowdeletecontainer"), Boolean.FalseString)).Value, out settings.DeleteSetting.AllowToDeleteContainers) ? settings.DeleteSetting.AllowToDeleteContainers : false;
                    // Missing or unparsable deleteoption falls back to DoNotDeleteProtected.
                    settings.DeleteSetting.DeleteOption = Enum.TryParse<DeleteOptions>((deletenode.Element(XName.Get("deleteoption")) ?? new XElement(XName.Get("deleteoption"), DeleteOptions.DoNotDeleteProtected)).Value, out settings.DeleteSetting.DeleteOption) ? settings.DeleteSetting.DeleteOption
                        : DeleteOptions.DoNotDeleteProtected;
                }
                #endregion

                #region Load Export
                var savenode = root.Element(XName.Get("save"));
                if(savenode != null)
                {
                    // Enum values are stored by name, as Save writes them, so text like
                    // OnlyVisible round-trips.
                    settings.ExportOption = Enum.TryParse((savenode.Element(XName.Get("saveoption")) ?? new XElement(XName.Get("saveoption"), ExportOptions.OnlyVisible)).Value, out settings.ExportOption) ? settings.ExportOption : ExportOptions.OnlyVisible;
                }
                #endregion
                #region Load Search
                 // Without a search section, case-sensitive search stays off.
                 var searchnode = root.Element(XName.Get("search"));
                if (searchnode != null)
                {
                    settings.CaseSensitiveSearch = Boolean.TryParse((searchnode.Element("casesensitive") ?? new XElement("casesensitive", Boolean.FalseString)).Value, out settings.CaseSensitiveSearch) ? settings.CaseSensitiveSearch : false;
                }
                #endregion
            }
            return settings;
        }
        /// <summary>
        /// Saves mail content settings to file.
        /// </summary>
        public bool Save(out string message)
        {
            // Set on exactly one of the two paths, the try body's end or the catch, before the
            // single return.
            bool result;
            message = string.Empty;

            try
            {
                // Every section is written on each save, even when it holds only defaults, so a
                // later Load finds every node it looks for.
                XElement root = new XElement(XName.Get("notifysettings"));
                #region Save Contents
                XElement contents = new XElement(XName.Get("contents"));
                foreach (var content in MailContents)
                {
                    var node = new XElement(XName.Get("content"));
                    {
                        // XElement stores an enum by its name, which Load reads back with
                        // Enum.TryParse.
                        node.Add(new XElement(XName.Get("action"), content.AdAction));
                        node.Add(new XElement(XName.Get("subject"), content.Subject));
                        node.Add(new XElement(XName.Get("usernotifymode"), content.NotifyOption));
                        node.Add(new XElement(XName.Get("content"), content.Content));

                    }
                    contents.Add(node);
                }
                root.Add(contents);
                #endregion
                #region Save Settings
                var settingsnode = new XElement(XName.Get("settings"));
                {
                    // Booleans are written as lowercase "true" or "false", which Boolean.TryParse
                    // in Load accepts.
                    settingsnode.Add(new XElement(XName.Get("usedefmacro"), UseDefMacroValue));
                    settingsnode.Add(new XElement(XName.Get("defmacroval"), DefMacroValue));
                    // Joined with bare commas, so ["a", "b"] becomes "a,b"; an empty list writes
                    // an empty string, which Load turns into [""].
                    settingsnode.Add(new XElement(XName.Get("adminids"), string.Join(",", AdminIdForFailedNotify.ToArray())));
                    // The element order inside settings differs from Load's reading order, which
                    // is harmless since Load finds each child by name.
                    settingsnode.Add(new XElement("enablefailedadminnotify", EnableFailedNotifyToAdmins));
                    settingsnode.Add(new XElement(XName.Get("usermailattr"), UserNotifyLdapAttr));
                }
                root.Add(settingsnode);

                #endregion
                #region Save Restore
                var restorenode = new XElement(XName.Get("restore"));
                {
                    restorenode.Add(new XElement(XName.Get("alwaysrestorecontainer"), RestoreSetting.AlwaysRestoreContainer));
                    restorenode.Add(new XElement(XName.Get("alwaysrestoredefault"), RestoreSetting.AlwaysRestoreToDefaultContainer));
                    restorenode.Add(new XElement(XName.Get("restorechilds"), RestoreSetting.RestoreChildObjectsForContainer));
                    restorenode.Add(new XElement(XName.Get("restoreoption"), RestoreSetting.RestoreOption));
                    restorenode.Add(new XElement(XName.Get("lkpnotavailcontainer"), RestoreSetting.UseThisContainerWhenLKPNotAvail));
                }
                root.Add(restorenode);
                #endregion
                #region Delete
                var deletenode = new XElement(XName.Get("delete"));
                {
                    deletenode.Add(new XElement(XName.Get("allowdeletecontainer"), DeleteSetting.AllowToDeleteContainers));
                    deletenode.Add(new XElement(XName.Get("deleteoption"), DeleteSetting.DeleteOption));
                }
                root.Add(deletenode);
                #endregion
                #region Save
                var savenode = new XElement(XName.Get("save"));
                {
                    savenode.Add(new XElement(XName.Get("saveoption"), this.ExportOption));
                }
                root.Add(savenode);
                #endregion

                #region Search
                var searchnode = new XElement(XName.Get("search"));
                {
                    searchnode.Add(new XElement(XName.Get("casesensitive"), this.CaseSensitiveSearch));
                }
                root.Add(searchnode); 
                #endregion

                // Overwrites the current-path file in full; any element Load would read but this
                // method does not write is lost.
                root.Save(CommonVariables.GetMailContentFilePath);
                // The message is only set to this text once the file write has returned without
                // throwing.
                message = "Updated successfully.";
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception during building or writing, such as an I/O or access error, is
                // turned into a false result with its message for the caller to show.
                message = ex.Message;
                result = false;
            }
            return result;
        }
    }
}
