/*
 * Abstract base holding mail recipients, subject, content, a name, a scope and a category. Its
 * constructor sets all four strings to empty and creates a new recipient list before calling
 * CheckSum, leaving the category at its enum default.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace CommonLib
{
    public abstract class ScheduleTarget
    {
        public List<string> TargetMailIds;
        public string ScheduleName;
        public string MailSubject;
        public string MailContent;
        public ScheduleFeature ScheCategory;
        public string Scope;

        /// <summary>
        /// new instance must be a default value if something wrong.
        /// </summary>
        public static ScheduleFeature GetScheCategory(string strXElt)
        {
            XElement xelt = XElement.Parse(strXElt);
            // Only a missing category attribute falls back to ComputerMgmt; malformed XML or an
            // unknown category name throws to the caller.
            ScheduleFeature result = (ScheduleFeature)Enum.Parse(typeof(ScheduleFeature),
                  (xelt.Attribute("category") ?? new XAttribute("category", ScheduleFeature.ComputerMgmt)).Value);
            return result;
        }

        protected ScheduleTarget()
        {
            ScheduleName = string.Empty;
            MailSubject = string.Empty;
            MailContent = string.Empty;
            Scope = string.Empty;
            TargetMailIds = new List<string>();
            this.CheckSum();
        }
    }
}
