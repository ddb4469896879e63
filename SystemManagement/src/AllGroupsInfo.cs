/*
 * Plain record of string fields for one group, with no behavior of its own; the constructor starts
 * every field as an empty string, so unset values read as empty rather than null.
 */
using CommonLib;
using SystemManagement;

namespace SystemManagement
{
    internal class AllGroupsInfo
    {
        /// <summary>
        /// These fields are public and mutable, so any code holding an instance can overwrite them.
        /// </summary>
        public string description, description1;
        public string dirName, groupType, cn;
        public string displayName, objClass, email;
        public string sysADgroupPath, sysADgroupName, sysADgroupMember;

        public AllGroupsInfo()
        {
            description = string.Empty;
            description1 = string.Empty;
            dirName = string.Empty;
            groupType = string.Empty;
            cn = string.Empty;

            displayName = string.Empty;
            objClass = string.Empty;
            email = string.Empty;
            sysADgroupPath = string.Empty;
            sysADgroupName = string.Empty;

            sysADgroupMember = string.Empty;
        }
    }
}
