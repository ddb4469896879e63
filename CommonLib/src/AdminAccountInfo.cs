/*
 * Holds an administrator account's user name, a GUID string and two lists of feature names as
 * plain get/set properties with no validation. The constructor assigns nothing, so both lists
 * start as null and callers must supply them before enumerating.
 */
using System.Collections.Generic;


namespace CommonLib
{
    public class AdminAccountInfo
    {
        private string m_userName;
        private string m_guid;
        private List<string> m_manageFeatures;
        private List<string> m_adminFeatures;

        public string UserName
        {
            get
            {
                return m_userName;
            }

            set
            {
                m_userName = value;
            }
        }

        public string Guid
        {
            get
            {
                return m_guid;
            }

            set
            {
                m_guid = value;
            }
        }
        public List<string> ManageFeatures
        {
            get
            {
                return m_manageFeatures;
            }

            set
            {
                m_manageFeatures = value;
            }
        }
        /// <summary>
        /// The setter stores the caller's list reference itself, so later changes the caller makes
        /// to that list show up here.
        /// </summary>
        public List<string> AdminFeatures
        {
            get
            {
                return m_adminFeatures;
            }

            set
            {
                m_adminFeatures = value;
            }
        }

        public AdminAccountInfo()
        {
        }
    }
}
