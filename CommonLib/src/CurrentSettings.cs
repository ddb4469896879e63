/*
 * Holds static application settings: a mail server configuration that is loaded lazily and cached,
 * plus fixed tables that map object types to display labels for filters, attributes, actions and
 * default search columns. Apart from the mail configuration, every property and method builds and
 * returns a new dictionary or settings object on each call, so a caller that changes a result does
 * not affect later calls. GetFilterByCategory picks one of the four per-type filter properties.
 * The mailServerSettings field is the only static state, and it is filled from
 * MailServerConfiguration.Load on the first read unless the setter assigns a value first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Management;
using System.Runtime.CompilerServices;

namespace CommonLib
{
    //Contains the current settings for the application.
    public class CurrentSettings
    {
        #region "Public Properties"

        //Gets or sets the mail server settings
        static MailServerConfiguration mailServerSettings;
        /// <summary>
        /// Lazily cached mail configuration. Assigning null clears the cache, so the next read
        /// calls MailServerConfiguration.Load again.
        /// </summary>
        public static MailServerConfiguration MailServerSettings
        {
            // NoInlining stops the JIT from inlining this accessor. The same attribute is on every
            // accessor and method in this class.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Load runs only while the cached field is null. After the first non-null result,
                // the same instance is returned until the setter replaces it.
                if (mailServerSettings == null)
                {
                    mailServerSettings = MailServerConfiguration.Load();
                }
                return mailServerSettings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Replaces only the in-memory cache. Nothing is saved here, and a later read
                // returns this value without calling Load.
                mailServerSettings = value;
            }
        }

        #endregion

        //Gets the default search settings
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SearchSetting GetDefaultSearchSettings()
        {
            // Builds one ObjTypeSearchSetting each for users, groups, computers and contacts, and
            // stores each in searchPars under its type. For each type it sets isNeedAnd to false,
            // fills propColList with attribute name to column label, and sets a StartsWith search
            // mode for one attribute. The column lists copy the per-type attribute properties
            // further down, so a change made in one place must be made in the other.
            SearchSetting defaultSettings = new SearchSetting();

            // User defaults match UserAttributes except that pwdlastset is left out, which gives
            // four columns instead of five.
            ObjTypeSearchSetting tempOts = new ObjTypeSearchSetting();
            tempOts.isNeedAnd = false;
            tempOts.objType = ObjectType.User;
            tempOts.propColList["samaccountname"] = "User log on name";
            tempOts.propColList["displayname"] = "Display name";
            tempOts.propColList["distinguishedname"] = "Distinguished name";
            tempOts.propColList["mail"] = "E-Mail address";
            // propertyWidSearchMode stores the enum as an int. For users, only samaccountname gets
            // a search mode.
            tempOts.propertyWidSearchMode["samaccountname"] = (int)SearchMode.StartsWith;
            defaultSettings.searchPars[ObjectType.User] = tempOts;

            // Group columns match GroupAttributes exactly: samaccountname, name, displayname and
            // distinguishedname.
            tempOts = new ObjTypeSearchSetting();
            tempOts.isNeedAnd = false;
            tempOts.objType = ObjectType.Group;
            tempOts.propColList["samaccountname"] = "User log on name";
            tempOts.propColList["name"] = "Name";
            tempOts.propColList["displayname"] = "Display name";
            tempOts.propColList["distinguishedname"] = "Distinguished name";
            // Groups use samaccountname as the StartsWith attribute, the same as users. Computers
            // and contacts use name instead.
            tempOts.propertyWidSearchMode["samaccountname"] = (int)SearchMode.StartsWith;
            defaultSettings.searchPars[ObjectType.Group] = tempOts;

            // Computer columns match ComputerAttributes exactly, including the "Folder path" label
            // on dnshostname.
            tempOts = new ObjTypeSearchSetting();
            tempOts.isNeedAnd = false;
            tempOts.objType = ObjectType.Computer;
            tempOts.propColList["name"] = "Name";
            tempOts.propColList["dnshostname"] = "Folder path";
            tempOts.propColList["operatingsystem"] = "Operating system";
            tempOts.propColList["distinguishedname"] = "Distinguished name";
            tempOts.propertyWidSearchMode["name"] = (int)SearchMode.StartsWith;
            defaultSettings.searchPars[ObjectType.Computer] = tempOts;

            // Contact columns match ContactAttributes exactly: name, distinguishedname,
            // displayname and mail.
            tempOts = new ObjTypeSearchSetting();
            tempOts.isNeedAnd = false;
            tempOts.objType = ObjectType.Contact;
            tempOts.propColList["name"] = "Name";
            tempOts.propColList["distinguishedname"] = "Distinguished name";
            tempOts.propColList["displayname"] = "Display name";
            tempOts.propColList["mail"] = "E-Mail address";
            tempOts.propertyWidSearchMode["name"] = (int)SearchMode.StartsWith;
            defaultSettings.searchPars[ObjectType.Contact] = tempOts;

            // Internal, so only code in this assembly can obtain these defaults.
            return defaultSettings;
        }
        //Gets User Filters list with hierarchial naming for improved viewing
        public static Dictionary<AvailableFilters, string> UserFiltersListHierarchial
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A new dictionary is built on every read, so a caller that edits it does not
                // change what the next read returns.
                Dictionary<AvailableFilters, string> userFiltersListHierarchial = new Dictionary<AvailableFilters, string>();
                // This table uses Add, which throws ArgumentException on a repeated key. The other
                // tables use the indexer, which would silently replace the label. For example,
                // adding All twice throws here, but in the group table it would just overwrite
                // "All groups".
                userFiltersListHierarchial.Add(AvailableFilters.All, "All users");
                userFiltersListHierarchial.Add(AvailableFilters.Enabled, "Enabled users");
                userFiltersListHierarchial.Add(AvailableFilters.Disabled, "Disabled users");
                userFiltersListHierarchial.Add(AvailableFilters.Locked, "Locked users");
                userFiltersListHierarchial.Add(AvailableFilters.LockedOut, "Locked out users");
                userFiltersListHierarchial.Add(AvailableFilters.Unlocked, "Never locked users");
                userFiltersListHierarchial.Add(AvailableFilters.AccountExpired, "Account expired users");
                userFiltersListHierarchial.Add(AvailableFilters.PasswordExpired, "Password expired users");
                userFiltersListHierarchial.Add(AvailableFilters.NeverLoggedOn, "Users never logged on");
                return userFiltersListHierarchial;
            }
        }
        //Gets Group Filters list with hierarchial naming for improved viewing
        public static Dictionary<AvailableFilters, string> GroupFiltersListHierarchial
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Dictionary<AvailableFilters, string> groupFiltersListHierarchial = new Dictionary<AvailableFilters, string>();
                // The indexer overwrites any existing key, so repeating a filter here changes its
                // label instead of throwing.
                groupFiltersListHierarchial[AvailableFilters.All] = "All groups";
                groupFiltersListHierarchial[AvailableFilters.BuiltinGroups] = "All Builtin groups";
                groupFiltersListHierarchial[AvailableFilters.SecurityGroups] = "All Security groups";
                groupFiltersListHierarchial[AvailableFilters.DomainLocalGroups] = "All Domain Local groups";
                groupFiltersListHierarchial[AvailableFilters.DistributionGroups] = "All Distribution groups";
                groupFiltersListHierarchial[AvailableFilters.GlobalDistributionGroups] = "Global distribution groups";
                groupFiltersListHierarchial[AvailableFilters.GlobalSecurityGroups] = "Global security groups";
                groupFiltersListHierarchial[AvailableFilters.UniversalDistributionGroups] = "Universal distribution groups";
                groupFiltersListHierarchial[AvailableFilters.UniversalSecurityGroups] = "Universal security groups";
                groupFiltersListHierarchial[AvailableFilters.DomainLocalDistributionGroups] = "Domain Local distribution groups";
                groupFiltersListHierarchial[AvailableFilters.DomainLocalSecurityGroups] = "Domain Local security groups";
                groupFiltersListHierarchial[AvailableFilters.WithoutManager] = "Groups not managed by any object";
                groupFiltersListHierarchial[AvailableFilters.WithoutMember] = "Groups have no members";
                groupFiltersListHierarchial[AvailableFilters.WithoutMemberOf] = "Groups not present in any group";
                return groupFiltersListHierarchial;
            }
        }
        //Gets Computer Filters list with hierarchial naming for improved viewing
        public static Dictionary<AvailableFilters, string> ComputerFiltersListHierarchial
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Computers get four filters: All, Enabled, Disabled and WithoutManager. Enabled
                // and Disabled are shared with users, and WithoutManager is shared with groups and
                // contacts.
                Dictionary<AvailableFilters, string> computerFiltersListHierarchial = new Dictionary<AvailableFilters, string>();
                computerFiltersListHierarchial[AvailableFilters.All] = "All computers";
                computerFiltersListHierarchial[AvailableFilters.Enabled] = "Enabled computers";
                computerFiltersListHierarchial[AvailableFilters.Disabled] = "Disabled computers";
                computerFiltersListHierarchial[AvailableFilters.WithoutManager] = "Computers not managed by any object";
                return computerFiltersListHierarchial;
            }
        }
        //Gets Contact Filters list with hierarchial naming for improved viewing
        public static Dictionary<AvailableFilters, string> ContactFiltersListHierarchial
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Contacts get the two filters that every type except users also has: All and
                // WithoutManager.
                Dictionary<AvailableFilters, string> contactFiltersListHierarchial = new Dictionary<AvailableFilters, string>();
                contactFiltersListHierarchial[AvailableFilters.All] = "All contacts";
                contactFiltersListHierarchial[AvailableFilters.WithoutManager] = "Contacts not managed by any object";
                return contactFiltersListHierarchial;
            }
        }

        //Get Filters according to selected category
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<AvailableFilters, string> GetFilterByCategory(ObjectType objType)
        {
            // Starting with an empty dictionary means a type with no case, such as
            // ObjectType.Unknown, returns an empty result and never null. For the four handled
            // types, this first dictionary is replaced by a new one from the matching property.
            Dictionary<AvailableFilters, string> availableFilters = new Dictionary<AvailableFilters, string>();
            switch (objType)
            {
                case ObjectType.User:
                    // Each property read builds a new dictionary, so the caller receives its own
                    // copy.
                    availableFilters = UserFiltersListHierarchial;
                    break;
                case ObjectType.Group:
                    availableFilters = GroupFiltersListHierarchial;
                    break;
                case ObjectType.Contact:
                    availableFilters = ContactFiltersListHierarchial;
                    break;
                case ObjectType.Computer:
                    availableFilters = ComputerFiltersListHierarchial;
                    break;
            }

            return availableFilters;
        }
        //Gets the list of user attributes
        public static Dictionary<string, string> UserAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // pwdlastset appears only here and is not one of the default user search columns.
                Dictionary<string, string> userAttributes = new Dictionary<string, string>();
                 userAttributes["samaccountname"] = "User log on name";
                 userAttributes["displayname"] = "Display name";
                 userAttributes["distinguishedname"] = "Distinguished name";
                 userAttributes["mail"] = "E-Mail address";
                 userAttributes["pwdlastset"] = "Last password set";
                 return userAttributes;
            }
        }
        //Gets the list of group attributes
        public static Dictionary<string, string> GroupAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Dictionary<string, string> groupAttributes = new Dictionary<string, string>();
                 groupAttributes["samaccountname"] = "User log on name";
                 groupAttributes["name"] = "Name";
                 groupAttributes["displayname"] = "Display name";
                 groupAttributes["distinguishedname"] = "Distinguished name";
                 return groupAttributes;
            }
        }
        //Gets the list of computer attributes
        public static Dictionary<string, string> ComputerAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // dnshostname is labelled "Folder path", the same label used in the computer
                // search defaults.
                Dictionary<string, string> computerAttributes = new Dictionary<string,string>();
                computerAttributes["name"] = "Name";
                computerAttributes["dnshostname"] = "Folder path";
                 computerAttributes["operatingsystem"] = "Operating system";
                 computerAttributes["distinguishedname"] = "Distinguished name";
                 return computerAttributes;
            }
        }
        //Gets the list of contact attributes
        public static Dictionary<string, string> ContactAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Dictionary<string, string> contactAttributes = new Dictionary<string, string>();
                 contactAttributes["name"] = "Name";
                 contactAttributes["distinguishedname"] = "Distinguished name";
                 contactAttributes["displayname"] = "Display name";
                 contactAttributes["mail"] = "E-Mail address";
                 return contactAttributes;
            }
        }
        //Gets Actions according to selected category
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<ADAction, string> GetActionsByCategory(ObjectType objType)
        {
            // As in GetFilterByCategory, a type with no case, such as ObjectType.Unknown, returns
            // an empty dictionary and never null.
            Dictionary<ADAction, string> assignedActions = new Dictionary<ADAction, string>();
            switch (objType)
            {
                case ObjectType.User:
                    // Unlock and Reset are offered only for users. Users, contacts and computers
                    // use Join and Unjoin for group membership.
                    assignedActions[ADAction.Disable] = "Disable users...";
                    assignedActions[ADAction.Enable] = "Enable users...";
                    assignedActions[ADAction.Join] = "Add users to a group...";
                    assignedActions[ADAction.Unjoin] = "Remove users from group...";
                    assignedActions[ADAction.Unlock] = "Unlock users...";
                    assignedActions[ADAction.Reset] = "Reset password...";
                    assignedActions[ADAction.Move] = "Move users...";
                    assignedActions[ADAction.Delete] = "Delete users...";
                    assignedActions[ADAction.Properties] = "Properties...";
                    break;
                case ObjectType.Group:
                    // Groups use AddMembers and RemoveMembers instead of Join and Unjoin, and they
                    // have no Enable or Disable entry.
                    assignedActions[ADAction.AddMembers] = "Add members";
                    assignedActions[ADAction.RemoveMembers] = "Remove members";
                    assignedActions[ADAction.Move] = "Move groups...";
                    assignedActions[ADAction.Delete] = "Delete groups...";
                    assignedActions[ADAction.Properties] = "Properties...";
                    break;
                case ObjectType.Contact:
                    assignedActions[ADAction.Join] = "Add contacts to a group...";
                    assignedActions[ADAction.Unjoin] = "Remove contacts from group...";
                    assignedActions[ADAction.Move] = "Move contacts";
                    assignedActions[ADAction.Delete] = "Delete contacts...";
                    assignedActions[ADAction.Properties] = "Properties...";
                    break;
                case ObjectType.Computer:
                    // Computer labels mostly lack the trailing ellipsis used by the user and group
                    // labels. Only Delete and Properties keep it.
                    assignedActions[ADAction.Disable] = "Disable computers";
                    assignedActions[ADAction.Enable] = "Enable computers";
                    assignedActions[ADAction.Join] = "Add computers to a group";
                    assignedActions[ADAction.Unjoin] = "Remove computers from group";
                    assignedActions[ADAction.Move] = "Move computers";
                    assignedActions[ADAction.Delete] = "Delete computers...";
                    assignedActions[ADAction.Properties] = "Properties...";
                    break;
            }
            return assignedActions;
        }

        //Gets all Object types in a dictionary
        public static Dictionary<ObjectType, string> GetObjectTypesWithDisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A new dictionary is built on each read with five entries: the four concrete
                // types plus Unknown.
                Dictionary<ObjectType, string> objTypes = new Dictionary<ObjectType, string>();
                objTypes[ObjectType.Computer] = "Computer";
                objTypes[ObjectType.Contact] = "Contact";
                objTypes[ObjectType.Group] = "Group";
                objTypes[ObjectType.User] = "User";
                // Unknown is shown as "All". GetFilterByCategory and GetActionsByCategory both
                // return an empty dictionary for it, so choosing "All" offers no filters or
                // actions from those methods.
                objTypes[ObjectType.Unknown] = "All";
                return objTypes;
            }
        }
    }

}
