/*
 * Writes a dictionary of LDAP attribute values onto an Active Directory object and returns a text
 * report of the problems it met. The path-based UpdateObject resolves a scope to a domain
 * controller and credentials, binds a DirectoryEntry and passes it to the entry-based overload.
 * That overload calls SetAttribute for each pair and then commits the entry once. SetAttribute
 * picks its handling by attribute name: group membership through memberOf, add or remove lists for
 * multi-valued attributes, images loaded from files, a parsed group type, or a plain set or clear.
 * The update mode decides whether each attribute is committed as soon as it is set, or whether a
 * failed final commit deletes the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using SELNELIAService;
using CommonLib;
using System.IO;

namespace SELNELIAUtil
{
    /// <summary>
    /// Class ADObjectCreationUtil
    /// </summary>
    public class ADObjectCreationUtil
    {
        /// <summary>
        /// Method UpdateObject
        /// </summary>
        /// <param name="objectDn">Real value for objectDn</param>
        /// <param name="objData">Dictionary</param>
        /// <param name="updateMode">Real value for updateMode</param>
        /// <param name="scope">String</param>
        /// <param name="isCurrentDomain">Boolean</param>
        /// <returns>string</returns>
        public static string UpdateObject(string objectDn, Dictionary<string, object> objData, AttributeUpdationMode updateMode, string scope, bool isCurrentDomain)
        {
            // When no ScopeManagement is found, no domain controller is looked up and the entry
            // binds with the current process identity.
            ScopeManagement scopeMgmt = ServiceHelpUtil.GetScopeMgmt(scope);
            string dcMessage;
            string connectedDC = scopeMgmt == null ? string.Empty : ServiceHelperUtilNative.GetConnectedDC(scopeMgmt, null, out dcMessage);
            string entryPath = string.IsNullOrEmpty(connectedDC) ? string.Format("LDAP://{0}", objectDn) : string.Format("LDAP://{0}/{1}", connectedDC, objectDn);
            DirectoryEntry objEntry = scopeMgmt == null ? new DirectoryEntry(entryPath) : new DirectoryEntry(entryPath, scopeMgmt.Username, scopeMgmt.Password);
            return UpdateObject(objEntry, objData, updateMode);
        }

        /// <summary>
        /// Method UpdateObject
        /// </summary>
        /// <param name="objEntry">Real value for objEntry</param>
        /// <param name="objData">Real value for objData</param>
        /// <param name="updateMode">Real value for updateMode</param>
        /// <returns>Return value of type string</returns>
        public static string UpdateObject(DirectoryEntry objEntry, Dictionary<string, object> objData, AttributeUpdationMode updateMode)
        {
            // Collects the per-attribute messages, one per line, and then any commit error. Its
            // final text is the method's result.
            string commitMessage = string.Empty;
            string message;

            //Add all attributes
            foreach (KeyValuePair<string, object> obj in objData)
            {
                message = string.Empty;
                // SetAttribute catches its own exceptions, so one bad attribute does not stop the
                // loop. In ContinueOnFailure mode the attribute may already be committed when this
                // call returns.
                SetAttribute(objEntry, obj.Key, obj.Value, updateMode, out message);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    commitMessage = commitMessage + message + Environment.NewLine;
                }
            }

            // Writes everything SetAttribute staged on objEntry without committing. In
            // DeleteOnFailure mode that is every staged attribute.
            try
            {
                //Commit changes
                objEntry.CommitChanges();
            }
            catch (Exception ex)
            {
                commitMessage += ex.Message;

                //Delete objects if creation mode
                if (updateMode == AttributeUpdationMode.DeleteOnFailure)
                {
                    // Deletes the object and everything under it. The report is then replaced, so
                    // earlier per-attribute messages are dropped and only the commit error is
                    // kept. An exception from DeleteTree itself is not caught here.
                    objEntry.DeleteTree();
                    commitMessage = string.Format("Object deleted due to the following error {0}{1}", Environment.NewLine, ex.Message);
                }
            }

            // An empty report means no attribute or commit step produced a message.
            if (string.IsNullOrWhiteSpace(commitMessage))
            {
                commitMessage = "All the properties set.";
            }

            return commitMessage;
        }

        /// <summary>
        /// Methods SetAttribute
        /// </summary>
        /// <param name="entry">DirectoryEntry</param>
        /// <param name="ldapAttr">string</param>
        /// <param name="attrValue">object</param>
        /// <param name="updateMode">AttributeUpdationMode</param>
        /// <param name="message">string</param>
        /// <returns>bool</returns>
        private static bool SetAttribute(DirectoryEntry entry, string ldapAttr, object attrValue, AttributeUpdationMode updateMode, out string message)
        {
            bool ret = false;
            byte[] binaryData = null;
            int length = 0;
            message = string.Empty;

            try
            {
                //Set commit
                bool commit = false;

                // Lower-casing makes the branch choice case-insensitive. The original ldapAttr is
                // still the key used to access properties.
                switch (ldapAttr.ToLower())
                {
                    case "memberof":
                        // Items are separated by ';'. An item starting with '<' adds the object to
                        // that group, and any other item has '>' removed and is taken out of the
                        // group. For example, "<CN=G1,DC=d;>CN=G2,DC=d" joins G1 and leaves G2.
                        string[] groups = attrValue.ToString().Split(new char[] { ';' });
                        foreach (string group in groups)
                        {
                            string groupDn = string.Empty;

                            DirectoryEntry dirEntry = null;

                            try
                            {
                                if (group.Trim().StartsWith("<"))
                                {
                                    // Replace removes every '<' in the item, not only the leading
                                    // one.
                                    groupDn = group.Trim().Replace("<", string.Empty);
                                    dirEntry = new DirectoryEntry(string.Format("LDAP://{0}", groupDn));
                                    // The change is written on the group's member attribute, using
                                    // the object's own distinguishedname, so the entry must
                                    // already exist with that property readable. Each group is
                                    // committed on its own.
                                    dirEntry.Properties["member"].Add(entry.Properties["distinguishedname"][0].ToString());
                                    dirEntry.CommitChanges();
                                }
                                else
                                {
                                    groupDn = group.Trim().Replace(">", string.Empty);
                                    dirEntry = new DirectoryEntry(string.Format("LDAP://{0}", groupDn));
                                    dirEntry.Properties["member"].Remove(entry.Properties["distinguishedname"][0].ToString());
                                    dirEntry.CommitChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one group is appended and the remaining groups are
                                // still processed. commit stays false, so this branch never
                                // commits the entry itself.
                                message += ex.Message;
                            }
                        }
                        break;

                    //Numbers started
                    case "countrycode":
                    case "c":
                    case "co":
                    case "accountexpires":
                        // These attributes get the same set-or-clear handling as any unlisted
                        // attribute.
                        goto default;
                    case "grouptype":
                        commit = true;

                        // A blank value first clears the property. TryParse then fails, so the
                        // value falls back to GroupType.GlobalGroup and is written anyway. A
                        // numeric string such as "8" is parsed and written directly.
                        if (attrValue == null || (attrValue != null && string.IsNullOrWhiteSpace(attrValue.ToString())))
                        {
                            //No Grouptype is set
                            entry.Properties[ldapAttr].Value = null;
                        }

                        int grouptype;
                        grouptype = int.TryParse(attrValue.ToString(), out grouptype) ? grouptype : (int)GroupType.GlobalGroup;

                        // Contains chooses between replacing an existing value and adding the
                        // first one.
                        if (entry.Properties.Contains(ldapAttr))
                        {
                            entry.Properties[ldapAttr].Value = grouptype;
                        }
                        else
                        {
                            entry.Properties[ldapAttr].Add(grouptype);
                        }

                        break;
                    //Numbers ended

                    //Image started
                    case "thumbnailphoto":
                    case "jpegphoto":
                        // A null or empty value leaves the image untouched, and the literal
                        // "empty" clears it. Any other value is treated as a file path, and a path
                        // that does not exist is ignored without a message.
                        if (attrValue == null || string.IsNullOrEmpty(attrValue.ToString()))
                        {
                            //Do nothing
                        }
                        else if (attrValue.ToString() == "empty")
                        {
                            //Remove the image
                            entry.Properties[ldapAttr].Value = null;
                        }
                        else //Set the image
                        {
                            if (File.Exists(attrValue.ToString()))
                            {
                                using (FileStream objFs = new FileStream(attrValue.ToString(), FileMode.Open, FileAccess.Read))
                                {
                                    // The file length is cast to int, so the whole image is read
                                    // into a single array.
                                    int fileLength = (int)objFs.Length;
                                    binaryData = new byte[fileLength];

                                    length = 0;
                                    int count;
                                    // Read can return fewer bytes than requested. The loop keeps
                                    // reading at the current offset until the array is full or
                                    // Read returns 0.
                                    while ((count = objFs.Read(binaryData, length, fileLength - length)) > 0)
                                    {
                                        length += count;
                                    }
                                }

                                entry.Properties[ldapAttr].Value = binaryData;
                            }
                        }
                        break;
                    //Image ended


                    //Multiple values started
                    case "url":
                    case "othertelephone":
                    case "otherhomephone":
                    case "otherpager":
                    case "othermobile":
                    case "otherfacsimiletelephonenumber":
                    case "otheripphone":
                    case "member":
                        commit = true;

                        // Same ';' and '<'/'>' convention as memberOf, but applied to the entry's
                        // own attribute. For example, "<555-0100;>555-0199" adds the first number
                        // and removes the second.
                        string[] values = attrValue.ToString().Split(new char[] { ';' });
                        foreach (string val in values)
                        {
                            string normalVal = string.Empty;

                            try
                            {
                                if (val.Trim().StartsWith("<"))
                                {
                                    normalVal = val.Trim().Replace("<", string.Empty);
                                    entry.Properties[ldapAttr].Add(normalVal);
                                }
                                else
                                {
                                    normalVal = val.Trim().Replace(">", string.Empty);

                                    entry.Properties[ldapAttr].Remove(normalVal);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed item is noted and the loop moves on to the next item.
                                // The items that succeeded stay staged.
                                message += ex.Message;
                            }
                        }
                        break;
                    //Multiple values ended


                    //Default started
                    default:
                        commit = true;
                        // Null or whitespace clears the attribute. Any other value replaces the
                        // existing value, or is added when the property is not present yet.
                        if (attrValue == null || (attrValue != null && string.IsNullOrWhiteSpace(attrValue.ToString())))
                        {
                            entry.Properties[ldapAttr].Value = null;
                        }
                        else
                        {
                            if (entry.Properties.Contains(ldapAttr))
                            {
                                entry.Properties[ldapAttr].Value = attrValue;
                            }
                            else
                            {
                                entry.Properties[ldapAttr].Add(attrValue);
                            }
                        }

                        break;
                        //Default ended
                }

                //Commit only on success
                if (commit && updateMode == AttributeUpdationMode.ContinueOnFailure)
                {
                    // In ContinueOnFailure mode each attribute is committed here, so a later
                    // failing attribute cannot undo the earlier ones. The memberOf and image
                    // branches leave commit false, so image changes wait for the commit in
                    // UpdateObject.
                    entry.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                // Replaces any per-item messages this call already gathered, and prefixes the
                // attribute name so the caller can tell which attribute failed.
                message = string.Format("{0} -> {1} {2}", ldapAttr, ex.Message, Environment.NewLine);
            }

            return ret;
        }
    }
}
