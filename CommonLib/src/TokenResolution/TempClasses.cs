/*
 * Declares helpers that turn metadata tokens into runtime type and field handles, plus shared
 * enums and callback delegates. The resolver reads a static ModuleHandle when its type is first
 * initialized. Every token it resolves is looked up in that one module. The enums give names to
 * modes, actions, filters and bit masks. Some enums use single-bit values so that members can be
 * OR-ed into one int mask.
 */
using System;
using System.Collections.Generic;
using GeneralLib;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;



namespace TokenResolution
{
    partial class MetadataTokenResolver
    {

        /// <summary>
        /// NoInlining makes each call to these two methods a real method call, so the JIT cannot
        /// fold the constant result into the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal bool ReturnTrue() { return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal bool ReturnFalse() { return false; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
            OnInstanceCreated(this);
        }

        static void OnInstanceCreated(object instance) { }

        /// <summary>
        /// Set during type initialization from the first entry of GetModules() on the assembly that
        /// declares MetadataTokenResolver. Both Resolve methods read it, so any token they get is
        /// interpreted within that module only.
        /// </summary>
        static internal System.ModuleHandle moduleHandle = GetModuleHandle(GetTypeFromHandle(typeof(MetadataTokenResolver).TypeHandle).Assembly.GetModules()[0]);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal System.Type GetTypeFromHandle(System.RuntimeTypeHandle o) { return System.Type.GetTypeFromHandle(o); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal System.ModuleHandle GetModuleHandle(object o) { return ((System.Reflection.Module)o).ModuleHandle; }
        /// <summary>
        /// The int must be a type token from the module held in moduleHandle. The same number taken
        /// from another module may name a different entry there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal System.RuntimeTypeHandle ResolveTypeHandle(int token) { return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal System.RuntimeFieldHandle ResolveFieldHandle(int token) { return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }
    }
}

namespace RuntimeInit
{
    partial class RuntimeInitializer
    {
        static bool initialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static internal void Initialize()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            OnInstanceCreated(this);
        }

        static void OnInstanceCreated(object instance) { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}

namespace CommonLib
{
    #region Enums

    /// <summary>
    /// Members without explicit values are numbered from 0 in declaration order, so TableAlways is
    /// 0 and TableOptional is 3. Reordering the members changes the number that a cast to int
    /// yields.
    /// </summary>
    public enum MacroResolveMode
    {
        TableAlways,
        ADAlways,
        ADOptional,
        TableOptional

    }

    public enum ActionType
    {
        BMCreate,
        BMModify,
        BMDelete

    }


    public enum LicStatus
    {
        Trial,
        TrialLic,
        TrialLicExpired,
        TrialExpired,
        Valid,
        Invalid,
        Expired,
        CountExceeded
    }


    public enum InstallMode
    {

        Service,
        Client,
        Both
    }

    public enum NotificationOptions
    {
        Never,
        Always,
        Optional
    }

    public enum ASNThemes
    {
        Red,
        Gray,
        Blue,
        Green
    }
    /// <summary>
    /// Each value is a distinct single bit, so features combine with OR. For example, ManageScopes
    /// | DisplaySettings gives 0x0009. There is no Flags attribute, so ToString on such a
    /// combination prints the number rather than the names.
    /// </summary>
    public enum AdminFeatures
    {
        ManageScopes = 0x0001,
        SearchSettings = 0x0002,
        MailConfiguration = 0x0004,
        DisplaySettings = 0x0008,
        Registration = 0x0010
    }


    public enum AvailableFeatures
    {
        Properties = 0x0001,
        Services = 0x0002,
        Processes = 0x0004,
        Programs = 0x0008,
        SystemInfo = 0x0010,
        Devices = 0x0020,
        /// <summary>
        /// The combined value is 0x3240. It shares bit 0x0200 with Environment, so a mask holding
        /// UserRights also passes a (mask &amp; Environment) != 0 test. To test for UserRights
        /// itself, compare all four bits.
        /// </summary>
        UserRights = 0x0040 | 0x0200 | 0x1000 | 0x2000,
        DiskSpace = 0x0080,
        Share = 0x0100,
        Environment = 0x0200,
        Sessions=0x0400
    }

    /// <summary>
    /// Each mode is a separate bit, so a set of modes can be held in one int mask.
    /// </summary>
    public enum SearchMode
    {
        StartsWith = 0x0001,
        Contains = 0x0002,
        EndsWith = 0x0004,
        Equals = 0x0008,
        NotContains = 0x0010
    }
    public enum ScheduleFeature
    {
        ComputerMgmt,
        UserMgmt,
        GroupMgmt,
        TrialMgmt,
        AdminMgmt
    }

    public enum DeleteOptions
    {

        DoNotDeleteProtected,
        ShowOption,
        DeleteAll
    }




    public enum ExportOptions
    {
        OnlySelected,
        OnlyVisible,
        All
    }

    public enum ADAction
    {
        Enable,
        Disable,
        Lock,
        Unlock,
        Join,
        Unjoin,
        Move,
        Reset,
        Delete,
        SendMail,
        Modify,
        Properties,
        Restore,
        accidentalDeletion,
        AddMembers,
        RemoveMembers
    }


    public enum ADPropertyType
    {
        Text,
        MultiLine,
        Dropdown,
        ADUser,
        ADUsers,
        ADGroups,
        DateTime,
        Country,
        MultiValue,
        Check,
        Radio,
        UserAccountControl,
        ProfileHomeFolder,
        Image,
        GroupType
    }

    /// <summary>
    /// Values follow position, from Separator = 0 and All = 1 up to
    /// ListBySpecificAttrWithSpecificValue = 48. Inserting a member in the middle shifts the value
    /// of every member after it.
    /// </summary>
    public enum AvailableFilters
    {

        Separator,
        All,

        Enabled,
        Disabled,
        Locked,
        Unlocked,
        LockedOut,
        PasswordExpired,
        PasswordGonnaExpire,
        AccountExpired,
        AccountGonnaExpire,
        ByManager,
        ByMember,
        HaveMember,
        WithoutManager,
        WithoutMemberOf,
        WithoutMember,
        NotLoggedOnInXDays,
        LoggedOnInLastXDays,
        NeverLoggedOn,
        UsersByLogonCount,
        UsersByBadPasswordCount,
        UsersByBadPasswordDuration,
        CreatedInLastXDays,
        NotCreatedInLastXDays,
        ModifiedInLastXDays,
        NotModifiedInLastXDays,
        DeletedInDuration,
        DeletedFromContainerByDuration,
        PasswordNeverExpireUsers,
        PasswordToChangeNextTime,
        PasswordCannotChangeUsers,
        PasswordSetInLastXDays,
        PasswordNotSetInLastXDays,
        SecurityGroups,
        DistributionGroups,
        BuiltinGroups,
        DomainLocalGroups,
        DomainLocalSecurityGroups,
        DomainLocalDistributionGroups,
        GlobalSecurityGroups,
        GlobalDistributionGroups,
        UniversalSecurityGroups,
        UniversalDistributionGroups,
        EmptyContainers,
        ContainersBySize,
        Protected,
        NotProtected,
        ListBySpecificAttrWithSpecificValue
    }

    /// <summary>
    /// The underlying type is uint because 0x80000000 exceeds int.MaxValue and would not compile as
    /// an int enum value. The scope bits combine with the security bit: a universal security group
    /// is UniversalGroup | SecurityGroup = 0x80000008.
    /// </summary>
    public enum GroupType : uint
    {
        UniversalGroup = 0x8,  // ADS_GROUP_TYPE_UNIVERSAL_GROUP
        DomainLocalGroup = 0x4,   // ADS_GROUP_TYPE_DOMAIN_LOCAL_GROUP
        GlobalGroup = 0x2,   // ADS_GROUP_TYPE_GLOBAL_GROUP
        SecurityGroup = 0x80000000   // ADS_GROUP_TYPE_SECURITY_ENABLED
    }

    public enum RestoreOptions
    {
        SkipRestore,
        SelectContainer,
        RestoreHere
    }

    public enum AttributeUpdationMode
    {
        ContinueOnFailure,
        ExitOnFailure,
        DeleteOnFailure
    }

    public enum FiltersDisplayView
    {
        Uncategorized,
        Row,
        Hierarchial
    }

    /// <summary>
    /// Computer, User, Contact and Group are single bits, but Unknown = 9 has the same bits as
    /// Computer | Group. A test like (value &amp; Computer) != 0 is therefore true for Unknown as
    /// well. Check Unknown with == rather than a bit test.
    /// </summary>
    public enum ObjectType
    {
        Computer = 1,
        User = 2,
        Contact = 4,
        Group = 8,
        Unknown = 9
    }

    #endregion



    #region delegates

    /// <summary>
    /// Any method that returns void and takes a List&lt;object&gt; followed by an int matches this
    /// callback.
    /// </summary>
    public delegate void AddRecordDelegate(List<object> vals, int resultCount);
    /// <summary>
    /// The only data the callback receives is the progress text string.
    /// </summary>
    public delegate void ProgressDelegate(string progressText);

    #endregion


}
