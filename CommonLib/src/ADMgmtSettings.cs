/*
 * Reads and writes the management settings for object creation, object updates and attribute table
 * editing as one XML file whose path comes from CommonVariables. Load builds a default object and,
 * only when the file exists, overwrites its fields from the creationsettings, updationsettings and
 * attrtableeditsettings elements. Missing elements and unparseable values fall back to fixed
 * defaults. Save writes the same element and attribute names back, so a saved file loads to the
 * same values.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using GeneralLib;

namespace CommonLib
{
    public class ADMgmtSettings
    {       
        /// <summary>
        /// Created with the object, so Load can write straight into these sub-objects and Save can
        /// read them without null checks.
        /// </summary>
        public ADMgmtCreationSettings CreationSettings = new ADMgmtCreationSettings();
        public ADMgmtUpdationSettings UpdationSettings = new ADMgmtUpdationSettings();
        public ADMgmtTableAttributeEditSettings AttrEditSettings = new ADMgmtTableAttributeEditSettings();

        #region Methods.

        // Methods.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ADMgmtSettings Load()
        {
            // If the file is missing, this object is returned with only the values its
            // constructors give.
            ADMgmtSettings o = new ADMgmtSettings();

            // Save writes to this same path, so the two methods stay paired.
            string admgmtsettingsfilepath = CommonVariables.GetADMgmtSettingsFilePath;

            if (File.Exists(admgmtsettingsfilepath))
            {
                // The root element's name is not checked; only its child elements are read.
                // Malformed XML throws here, and Load has no catch.
                XElement mgmtsettings = XElement.Load(admgmtsettingsfilepath);

                // Creation settings.
                XElement creationsettings = mgmtsettings.Element("creationsettings");
                // The out argument writes the parsed value into the field, and the ternary then
                // keeps it or puts -1 back. For example "25" gives 25, while "abc" or a missing
                // element gives -1.
                o.CreationSettings.NoOfObjs = int.TryParse(creationsettings.Element("noofobjs") == null ? "-1" : creationsettings.Element("noofobjs").Value, out o.CreationSettings.NoOfObjs) ? o.CreationSettings.NoOfObjs : -1;
                // On failure bool.TryParse sets the out field to false, so missing or unparseable
                // text both give false. Matching ignores case, so Save's output "true" parses
                // back.
                bool.TryParse(creationsettings.Element("needpwd") == null ? "false" : creationsettings.Element("needpwd").Value, out o.CreationSettings.IsPwdMandatory);                                        
                bool.TryParse(creationsettings.Element("allowwithoutauthacc") == null ? "false" : creationsettings.Element("allowwithoutauthacc").Value, out o.CreationSettings.AllowToCreateCompsWithoutAuthPerson);

                // Enum.Parse is called with ignoreCase true, so "continueonfailure" matches. Text
                // that names no member throws, and the exception reaches the caller.
                o.CreationSettings.AttrCreationMode = (AttributeUpdationMode)Enum.Parse(typeof(AttributeUpdationMode), creationsettings.Element("attrcreationmode") == null ? AttributeUpdationMode.ContinueOnFailure.ToString() : creationsettings.Element("attrcreationmode").Value, true);
                // Defaults to Group when the element is absent; parsed the same way as the line
                // above.
                o.CreationSettings.CompAuthAccount = (ObjectType)Enum.Parse(typeof(ObjectType), creationsettings.Element("compcreateauthacc") == null ? ObjectType.Group.ToString() : creationsettings.Element("compcreateauthacc").Value, true);

                //Macro settings.
                XElement macrosettings = creationsettings.Element("macrosettings");

                // The macro block is optional; without it the three macro fields keep their
                // constructor values.
                if (macrosettings != null)
                {
                    // Unlike the other flags, this one defaults to true, both when the attribute
                    // is missing and when its text is not a boolean.
                    o.CreationSettings.ResolveMacroFinally = bool.TryParse(macrosettings.Attribute("resmacend") == null ? "true" : macrosettings.Attribute("resmacend").Value, out o.CreationSettings.ResolveMacroFinally) ? o.CreationSettings.ResolveMacroFinally : true;
                    bool.TryParse(macrosettings.Attribute("usedefmac") == null ? "false" : macrosettings.Attribute("usedefmac").Value, out o.CreationSettings.UseDefOnEmptyMacro);
                    // Taken as raw text with no trimming; a missing attribute gives an empty
                    // string.
                    o.CreationSettings.DefMacroVal = macrosettings.Attribute("defmacval") == null ? string.Empty : macrosettings.Attribute("defmacval").Value; 
                }

                // Update settings.
                XElement updationsettings = mgmtsettings.Element("updationsettings");

                // Same parse-or-minus-one pattern as the creation count.
                o.UpdationSettings.NoOfObjs = int.TryParse(updationsettings.Element("noofobjs") == null ? "-1" : updationsettings.Element("noofobjs").Value, out o.UpdationSettings.NoOfObjs) ? o.UpdationSettings.NoOfObjs : -1;                    
                bool.TryParse(updationsettings.Element("loadnestedcontainermembers") == null ? "false" : updationsettings.Element("loadnestedcontainermembers").Value, out o.UpdationSettings.LoadNestedContainerMembers);
                bool.TryParse(updationsettings.Element("loadnestedgroupmembers") == null ? "false" : updationsettings.Element("loadnestedgroupmembers").Value, out o.UpdationSettings.LoadNestedGroupMembers);
                // Case-insensitive parse; unknown text throws, as in creation mode.
                o.UpdationSettings.AttrUpdationMode = (AttributeUpdationMode)Enum.Parse(typeof(AttributeUpdationMode), updationsettings.Element("attrupdationmode") == null ? AttributeUpdationMode.ContinueOnFailure.ToString() : updationsettings.Element("attrupdationmode").Value, true);
                                    
                // Macro settings
                XElement macrouposettings = updationsettings.Element("macrosettings");

                if (macrouposettings != null)
                {
                    // A missing attribute and text that does not parse both give TableAlways.
                    // This Enum.TryParse overload matches case-sensitively.
                    o.UpdationSettings.MacroMode = Enum.TryParse(macrouposettings.Attribute("macresmode") == null ? MacroResolveMode.TableAlways.ToString() : macrouposettings.Attribute("macresmode").Value, out o.UpdationSettings.MacroMode) ? o.UpdationSettings.MacroMode : MacroResolveMode.TableAlways;
                    // Defaults to true, matching the creation block.
                    o.UpdationSettings.ResolveMacroFinally = bool.TryParse(macrouposettings.Attribute("resmacend") == null ? "true" : macrouposettings.Attribute("resmacend").Value, out o.UpdationSettings.ResolveMacroFinally) ? o.UpdationSettings.ResolveMacroFinally : true;
                    bool.TryParse(macrouposettings.Attribute("usedefmac") == null ? "false" : macrouposettings.Attribute("usedefmac").Value, out o.UpdationSettings.UseDefOnEmptyMacro);
                    o.UpdationSettings.DefMacroVal = macrouposettings.Attribute("defmacval") == null ? string.Empty : macrouposettings.Attribute("defmacval").Value;
                }
                
                // Attribute table edit settings.
                XElement attrtableeditsettings = mgmtsettings.Element("attrtableeditsettings");                    

                // Without this element, both lists keep whatever the constructor gave them.
                if (attrtableeditsettings != null)
                {
                    // Splitting on commas keeps empty and padded entries. "a,b" gives ["a","b"],
                    // "a, b" gives ["a"," b"], and a missing element gives a single empty string,
                    // because splitting "" yields one entry.
                    o.AttrEditSettings.AttrsNotAllowedToEdit = (attrtableeditsettings.Element("edit") == null ? new XElement("edit", "") : attrtableeditsettings.Element("edit")).Value.Split(',').ToList();
                    // Same splitting rules as the edit list.
                    o.AttrEditSettings.AttrsAllowedToSetMacro = (attrtableeditsettings.Element("macro") == null ? new XElement("macro", "") : attrtableeditsettings.Element("macro")).Value.Split(',').ToList();                                       
                }
            }

            // Every field read above has a fallback except the enum modes, so only bad enum text
            // or bad XML stops the return.
            return o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Save(out string message)
        {
            // Stays false unless every step through writing the file completes.
            bool retval = false;
            message = string.Empty;

            try
            {   
               // Root name used for the file; Load does not depend on it.
               XElement mgmtsettings = new XElement("mgmtsettings");

                // Creation.
                XElement creationsettings = new XElement("creationsettings");
                // Values go through the XML converter, so bools are written as "true"/"false" and
                // ints as plain digits. Both forms parse back in Load.
                creationsettings.Add(new XElement("noofobjs", CreationSettings.NoOfObjs));
                creationsettings.Add(new XElement("needpwd", CreationSettings.IsPwdMandatory));
                // Enum values are written by member name, which Load's Enum.Parse reads back.
                creationsettings.Add(new XElement("attrcreationmode", CreationSettings.AttrCreationMode));
                creationsettings.Add(new XElement("compcreateauthacc", CreationSettings.CompAuthAccount));

                XElement macrosettings = new XElement("macrosettings");
                macrosettings.Add(new XAttribute("resmacend", CreationSettings.ResolveMacroFinally));
                macrosettings.Add(new XAttribute("usedefmac", CreationSettings.UseDefOnEmptyMacro));
                macrosettings.Add(new XAttribute("defmacval", CreationSettings.DefMacroVal));
                creationsettings.Add(macrosettings);
                
                // Written after macrosettings, but Load looks elements up by name, so the order
                // does not matter.
                creationsettings.Add(new XElement("allowwithoutauthacc", CreationSettings.AllowToCreateCompsWithoutAuthPerson));
                                
                mgmtsettings.Add(creationsettings);

                // Update.
                XElement updationsettings = new XElement("updationsettings");

                updationsettings.Add(new XElement("noofobjs", UpdationSettings.NoOfObjs));
                updationsettings.Add(new XElement("loadnestedcontainermembers", UpdationSettings.LoadNestedContainerMembers));
                updationsettings.Add(new XElement("loadnestedgroupmembers", UpdationSettings.LoadNestedGroupMembers));
                updationsettings.Add(new XElement("attrupdationmode", UpdationSettings.AttrUpdationMode));

                XElement macrouposettings = new XElement("macrosettings");
                // Written as the member name with its exact casing, which the case-sensitive
                // TryParse in Load needs.
                macrouposettings.Add(new XAttribute("macresmode", UpdationSettings.MacroMode));
                macrouposettings.Add(new XAttribute("resmacend", UpdationSettings.ResolveMacroFinally));
                macrouposettings.Add(new XAttribute("usedefmac", UpdationSettings.UseDefOnEmptyMacro));
                macrouposettings.Add(new XAttribute("defmacval", UpdationSettings.DefMacroVal));

                updationsettings.Add(macrouposettings);

                mgmtsettings.Add(updationsettings);

                // Attribute table edit settings.
                XElement attrtableeditsettings = new XElement("attrtableeditsettings");

                // Joining with commas is the inverse of Load's Split, but an entry that contains a
                // comma would come back as two entries.
                attrtableeditsettings.Add(new XElement("edit", string.Join(",", this.AttrEditSettings.AttrsNotAllowedToEdit.ToArray())));
                attrtableeditsettings.Add(new XElement("macro", String.Join(",", this.AttrEditSettings.AttrsAllowedToSetMacro.ToArray())));

                mgmtsettings.Add(attrtableeditsettings);
                
                // Creates or overwrites the file at the same path Load reads.
                mgmtsettings.Save(CommonVariables.GetADMgmtSettingsFilePath);

                retval = true;
                                
                // Set only after the write succeeds; any exception above skips this line and the
                // return value stays false.
                message = "Updated successfully.";                
            }
            catch (Exception exp)
            {
                // The exception text is passed back to the caller instead of the exception itself.
                message = exp.Message;
            }
            
            return retval;
        }

        #endregion
    }
}
