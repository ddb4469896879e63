/*
 * Carries the inputs for a new schedule: a computers string, a list of feature names, a user name,
 * a password and a flag for whether those credentials are used. Every member is a plain get/set
 * property, and the empty constructor leaves Features null and IsUseCredential false. The password
 * is kept exactly as assigned, with no encryption applied here.
 */
using System.Collections.Generic;
using System.Security.AccessControl;


namespace CommonLib
{
    public class NewScheduleInfo
    {
        private string m_Computers;
        private List<string> m_Features;
        private string m_UserName;
        private string m_Password;
        private bool m_useCredential;

        public string Computers
        {
            get
            {
                return m_Computers;
            }

            set
            {
                m_Computers = value;
            }
        }

        public List<string> Features
        {
            get
            {
                return m_Features;
            }

            set
            {
                m_Features = value;
            }
        }
        public string UserName
        {
            get
            {
                return m_UserName;
            }

            set
            {
                m_UserName = value;
            }
        }
        public string Password
        {
            get
            {
                return m_Password;
            }

            set
            {
                m_Password = value;
            }
        }
        public bool IsUseCredential
        {
            get
            {
                return m_useCredential;
            }

            set
            {
                m_useCredential = value;
            }
        }

        public NewScheduleInfo()
        {
        }
    }
}
