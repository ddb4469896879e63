// Stand-in for the framework's System.DirectoryServices.ActiveDirectorySecurity, ActiveDirectoryAccessRule
// and ActiveDirectoryRights: an object's security descriptor (nTSecurityDescriptor) read over LDAP.
using System.Security.AccessControl;
using System.Security.Principal;

namespace System.DirectoryServices
{
    [Flags]
    public enum ActiveDirectoryRights
    {
        DeleteTree = 0x40,
        Delete = 0x10000
    }

    public class ActiveDirectorySecurity : DirectoryObjectSecurity
    {
        public override Type AccessRightType { get { return typeof(ActiveDirectoryRights); } }

        public override Type AccessRuleType { get { return typeof(ActiveDirectoryAccessRule); } }

        public override Type AuditRuleType { get { return typeof(ObjectAuditRule); } }

        public override AccessRule AccessRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AccessControlType type)
        {
            return new ActiveDirectoryAccessRule(identityReference, accessMask, type, Guid.Empty, Guid.Empty, isInherited, inheritanceFlags, propagationFlags);
        }

        public override AccessRule AccessRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AccessControlType type, Guid objectType, Guid inheritedObjectType)
        {
            return new ActiveDirectoryAccessRule(identityReference, accessMask, type, objectType, inheritedObjectType, isInherited, inheritanceFlags, propagationFlags);
        }

        public override AuditRule AuditRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AuditFlags flags)
        {
            throw new NotSupportedException("Audit rules are not read.");
        }

        public override AuditRule AuditRuleFactory(IdentityReference identityReference, int accessMask, bool isInherited,
            InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags, AuditFlags flags, Guid objectType, Guid inheritedObjectType)
        {
            throw new NotSupportedException("Audit rules are not read.");
        }
    }

    public class ActiveDirectoryAccessRule : ObjectAccessRule
    {
        internal ActiveDirectoryAccessRule(IdentityReference identity, int accessMask, AccessControlType type, Guid objectType, Guid inheritedObjectType,
            bool isInherited, InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags)
            : base(identity, accessMask, isInherited, inheritanceFlags, propagationFlags, objectType, inheritedObjectType, type)
        {
        }

        public ActiveDirectoryRights ActiveDirectoryRights { get { return (ActiveDirectoryRights)AccessMask; } }
    }
}
