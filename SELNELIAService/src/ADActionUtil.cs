using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Data;
using CommonLib;


namespace SELNELIAService
{
    public class ADActionUtil
    {
        /// <summary>
        /// Cache behind ServerName; an empty or whitespace value means the server has not been
        /// resolved yet.
        /// </summary>
        static string serverName =string.Empty;
        public static string ServerName
        {
            get
            {
                // The domain is queried only while the cache is blank, so if ConnectedServer comes
                // back empty, every later read queries again.
                if (string.IsNullOrWhiteSpace(serverName))
                {
                    PrincipalContext context = new PrincipalContext(ContextType.Domain, Domain.GetCurrentDomain().Name);
                    serverName = context.ConnectedServer;
                }
                return serverName;
            }
        }

        #region Active Directory Action
        /// <summary>
        /// For Move, Enable/Disable and Join/Unjoin, the input table comes back with its "result"
        /// column filled. Any other action value returns a new, empty table. arg is the target
        /// container DN for Move and the group DN for Join/Unjoin, and is ignored for
        /// Enable/Disable.
        /// </summary>
        public static DataTable DoActions(ADAction actionType, DataTable data, string arg, ObjectType objType,string managedScope)
        {
            DataTable results=new DataTable();
            switch (actionType)
            {
                case ADAction.Move:
                    results = Move( data,arg,managedScope );
                    break;
                case ADAction.Enable:
                case ADAction.Disable:
                    results = EnableDisable( data,managedScope, actionType == ADAction.Enable );
                    break;
                case ADAction.Join:
                case ADAction.Unjoin:
                    results = JoinGroup( data, arg,managedScope,actionType == ADAction.Join );
                    break;
            }
            return results;
        }

        private static DataTable JoinGroup(DataTable data,string groupDn,string managedScope,bool join)
        {
            string  dcServer;
            // The server returned here is used in every LDAP path below, so all binds and commits
            // go to the same controller.
            var ctx = ServiceHelpUtil.GetOptimizedDC( managedScope,out dcServer );

            string dcpath = string.Format( "LDAP://{0}/{1}", dcServer,managedScope );
            string path = string.Format( "LDAP://{0}/{1}", dcServer, groupDn );
            DirectoryEntry domainRoot = new DirectoryEntry(dcpath,ctx.Username,ctx.Password );
            try
            {
                // The group entry is built with the credentials held by ctx. It is reused for
                // every row, so its cached "member" values carry over between iterations.
                DirectoryEntry group = new DirectoryEntry(path, ctx.Username, ctx.Password );

                for (int i = 0; i < data.Rows.Count; i++)
                {
                    string result = string.Empty;
                    try
                    {


                        if (join)
                        {
                            // If the group has no members yet, the attribute is created by
                            // assigning Value; otherwise the DN is appended to the existing
                            // values.
                            if (!group.Properties.Contains( "member" ))
                            {
                                group.Properties["member"].Value = data.Rows[i]["dn"];
                            }
                            else
                            {
                                group.Properties["member"].Add( data.Rows[i]["dn"] );
                            }
                            // Each row is committed on its own, so rows added earlier stay in the
                            // group even if a later row fails.
                            group.CommitChanges();
                            result = "Added to the group successfully";
                        }
                        else
                        {
                            // Removing an object that is not a member is reported as a result text
                            // rather than thrown, so the row still gets a message.
                            if (!group.Properties.Contains( "member" ))
                            {
                                result = "Already not existed in the group.";
                            }
                            else if (!group.Properties["member"].Contains( data.Rows[i]["dn"] ))
                            {
                                result = "Already not existed in the group.";
                            }
                            else
                            {
                                group.Properties["member"].Remove( data.Rows[i]["dn"] );
                                group.CommitChanges();
                                result = "Removed from the group successfully";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception's message becomes the row's result, and processing
                        // continues with the next row.
                        result = ex.Message;

                    }

                    data.Rows[i]["result"] = result;

                }
            }
            finally
            {
                if (domainRoot != null)
                    domainRoot.Dispose();
            }

            // Returns the caller's own table, changed in place rather than copied.
            return data;

        }

        private static DataTable Move(DataTable data, string destDn, string managedScope)
        {
            string dcServer;
            var ctx = ServiceHelpUtil.GetOptimizedDC( managedScope, out dcServer );
            
            string dcpath = string.Format( "LDAP://{0}/{1}",dcServer, managedScope );
            string depath = string.Format( "LDAP://{0}/{1}", dcServer, destDn );
            DirectoryEntry domainRoot = new DirectoryEntry(dcpath,ctx.Username,ctx.Password );
            try
            {
                DirectoryEntry dest = new DirectoryEntry(depath, ctx.Username, ctx.Password);

                for (int i = 0; i < data.Rows.Count; i++)
                {
                    // Each row binds its own entry from its "dn" value; MoveTo puts it under dest
                    // and keeps its relative name.
                    string path = string.Format( "LDAP://{0}/{1}", dcServer, data.Rows[i]["dn"] );
                    DirectoryEntry obj = new DirectoryEntry(path, ctx.Username, ctx.Password);
                    string result = string.Empty;
                    try
                    {
                        obj.MoveTo( dest );
                        result = "Moved successfully";
                    }
                    catch (Exception ex)
                    {
                        result = ex.Message;
                    }

                    data.Rows[i]["result"] = result;
                }
            }
            finally
            {
                if (domainRoot != null)
                    domainRoot.Dispose();
            }
            return data;
        }

        private static DataTable EnableDisable(DataTable data, string managedScope, bool enable)
        {
            string server;
            var ctx = ServiceHelpUtil.GetOptimizedDC( managedScope, out server );
            string dcpath = string.Format( "LDAP://{0}/{1}", server, managedScope );
            DirectoryEntry domainRoot = new DirectoryEntry(dcpath,ctx.Username,ctx.Password );
                try
                {
                    for (int i = 0; i < data.Rows.Count; i++)
                    {
                        string path = string.Format( "LDAP://{0}/{1}", server, data.Rows[i]["dn"] );
                        DirectoryEntry comp = new DirectoryEntry( path, ctx.Username, ctx.Password );
                        string result = string.Empty;
                        try
                        {
                            // A missing attribute or a non-integer value throws here, and that
                            // message ends up in the row's result.
                            int userAccountControl = (int)comp.Properties["userAccountControl"].Value;

                            if (enable)
                            {
                                // Only bit 0x2 changes and all other flags are kept; for example,
                                // 514 (0x202) & ~2 gives 512.
                                comp.Properties["userAccountControl"].Value = userAccountControl & ~0x00000002;
                                result = "Enabled successfully";
                            }
                            else
                            {
                                // For example, 512 | 2 gives 514; if the bit is already set the
                                // value stays the same and the row still reports success.
                                comp.Properties["userAccountControl"].Value = userAccountControl | 0x00000002;
                                result = "Disabled successfully";
                            }
                            // The success text is set before this commit, so a failing commit
                            // replaces it with the exception message through the catch.
                            comp.CommitChanges();
                        }
                        catch (Exception ex)
                        {
                            result = ex.Message;
                        }
                        data.Rows[i]["result"] = result;
                    }
                }
                    finally
                    {
                        if (domainRoot != null)
                            domainRoot.Dispose();
                    }
                

            
            return data;
        }

        #endregion
    }
}
