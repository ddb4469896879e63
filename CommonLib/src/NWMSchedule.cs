/*
 * Converts a schedule target to and from a "target" XML element. Admins, name, category and scope
 * are written as attributes, while subject and content are written as child elements. Each entry
 * in Info is nested as a "sysman" child built by NWMScheduleInfo. Reading reverses this, and any
 * missing node becomes an empty string before conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CommonLib
{
    public class NWMSchedule : ScheduleTarget
    {
        public List<NWMScheduleInfo> Info = new List<NWMScheduleInfo>();
        public string GetXmlStringFromInstance()
        {
            XElement xe = new XElement("target");
            // Addresses are joined with commas, so an address that itself contains a comma comes
            // back as two entries when read.
            xe.Add(new XAttribute("admins", string.Join(",", this.TargetMailIds.ToArray())));
            xe.Add(new XAttribute("name", this.ScheduleName));
            xe.Add(new XAttribute("category", this.ScheCategory));
            xe.Add(new XAttribute("scope", this.Scope));
            xe.Add(new XElement("subject", this.MailSubject));
            xe.Add(new XElement("content", this.MailContent));
                foreach (var info in this.Info)
                {
                    // Each entry's XML string is parsed back into an element so it nests as a real
                    // child rather than as escaped text.
                    xe.Add(XElement.Parse(info.GetXmlStringFromInstance()));
                }
            return xe.ToString();
        }
        public static NWMSchedule GetInstanceFromXmlStr(string xmlStr)
        {
            NWMSchedule instance = new NWMSchedule();

            XElement xe = XElement.Parse(xmlStr);

            instance.MailContent = (xe.Element("content") ?? new XElement("content", string.Empty)).Value;
            // A missing or empty admins attribute yields a list holding one empty string, because
            // splitting "" on ',' returns [""].
            instance.TargetMailIds = ((string)(xe.Attribute("admins") ?? new XAttribute("admins", string.Empty))).Split(',').ToList();
            instance.ScheduleName = (xe.Attribute("name") ?? new XAttribute("name", string.Empty)).Value;
            instance.Scope = (string)(xe.Attribute("scope") ?? new XAttribute("scope", string.Empty));
            instance.MailSubject = (string)(xe.Element("subject") ?? new XElement("subject", string.Empty));
            // The category text must name a ScheduleFeature member. A missing attribute becomes
            // "", which Enum.Parse rejects by throwing.
            instance.ScheCategory = (ScheduleFeature)Enum.Parse(typeof(ScheduleFeature), (string)(xe.Attribute("category") ?? new XAttribute("category", string.Empty)));
            // Only direct "sysman" children are read, in document order.
            foreach (var item in xe.Elements("sysman"))
            {
                instance.Info.Add(NWMScheduleInfo.GetInstanceFromXmlStr(item.ToString()));
            }

            return instance;
        }

    }
}
