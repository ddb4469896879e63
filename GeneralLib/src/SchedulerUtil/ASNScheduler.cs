/*
 * Holds a named schedule's metadata, timing and target, and converts it to and from a "schedule"
 * XML document. The "general" element carries the scalar fields as attributes. A "sche" element is
 * passed to the sub-parser chosen by the schedule type. The "target" element is kept as raw XML
 * text. Dates are written and read with the invariant culture, so a document written here parses
 * back regardless of machine locale.
 */
using System;
using System.Threading;
using System.Xml.Linq;
using System.Globalization;
namespace GeneralLib.SchedulerUtil
{
    public class ASNScheduler
    {
        #region Fields
        public DateTime LastRun;
        public DateTime NextRun;
        public string Message;
        public ScheduleType ScheType;
        public ScheduleBase ScheInstance;
        public string ScheduleName;
        public string ScheduleId;
        public string TargetStr;
        public ScheduleStatus Status;
        public string CreatedBy;
        public DateTime CreatedOn;
        public DateTime LastModified;
        public static ParameterizedThreadStart DelTarget;
        #endregion
        #region public members
        /// <summary>
        /// Any missing attribute on "general" makes Value throw. Enum.Parse is case-sensitive and
        /// also accepts numeric text.
        /// </summary>
        public static ASNScheduler GetSchedulerFromString(string xmlStr)
        {
            ASNScheduler Retsche = new ASNScheduler();
            XElement doc = XElement.Parse(xmlStr);
            XElement general = doc.Element("general");
            Retsche.ScheduleName = general.Attribute("name").Value;
            Retsche.ScheduleId = general.Attribute("id").Value;
            Retsche.ScheType = (ScheduleType)Enum.Parse(typeof(ScheduleType), general.Attribute("type").Value);
            ScheduleType scheType = Retsche.ScheType;
            Retsche.Status = (ScheduleStatus)Enum.Parse(typeof(ScheduleStatus), general.Attribute("status").Value);
            Retsche.Message = general.Attribute("message").Value;
            Retsche.CreatedBy = general.Attribute("owner").Value;
            // Invariant formatting keeps whole seconds only, so fractional seconds are lost in a
            // round trip.
            Retsche.CreatedOn = DateTime.Parse(general.Attribute("createdon").Value, CultureInfo.InvariantCulture);
            Retsche.LastModified = DateTime.Parse(general.Attribute("lastmodified").Value, CultureInfo.InvariantCulture);
            Retsche.LastRun = DateTime.Parse(general.Attribute("lastrun").Value, CultureInfo.InvariantCulture);
            Retsche.NextRun = DateTime.Parse(general.Attribute("nextrun").Value, CultureInfo.InvariantCulture);
            // A type without a case here leaves ScheInstance null, which makes
            // GetStringFromInstance throw on that instance.
            switch (scheType)
            {
                case ScheduleType.Once:
                    // A missing "sche" element is replaced by an empty one, so the sub-parser
                    // always receives an element string.
                    Retsche.ScheInstance = OnceSchedule.GetInstanceFromString((doc.Element("sche") ?? new XElement("sche")).ToString());
                    break;
                case ScheduleType.Daily:
                    Retsche.ScheInstance = DailySchedule.GetInstanceFromString((doc.Element("sche") ?? new XElement("sche")).ToString());
                    break;
                case ScheduleType.Weekly:
                    Retsche.ScheInstance = WeeklySchedule.GetInstanceFromString((doc.Element("sche") ?? new XElement("sche")).ToString());
                    break;
                case ScheduleType.Monthly:
                    Retsche.ScheInstance = MonthlySchedule.GetInstanceFromString((doc.Element("sche") ?? new XElement("sche")).ToString());
                    break;
            }
            // The whole element, tags included, is stored, and GetStringFromInstance parses it
            // back as an element. An absent target becomes an empty "target" element.
            Retsche.TargetStr = (doc.Element("target") ?? new XElement("target", string.Empty)).ToString();
            return Retsche;
        }
        /// <summary>
        /// ScheduleId, TargetStr and ScheInstance stay null here. They must be set before
        /// GetStringFromInstance, because a null id or target, or a missing ScheInstance, makes it
        /// throw.
        /// </summary>
        public ASNScheduler()
        {
            ScheduleName = string.Empty;
            CreatedBy = string.Empty;
            CreatedOn = DateTime.MinValue;
            LastModified = DateTime.MinValue;
            LastRun = DateTime.MinValue;
            NextRun = DateTime.MinValue;
            Message = string.Empty;
        }
        public string GetStringFromInstance()
        {
            XElement doc = new XElement("schedule");
            XElement general = new XElement("general");
            doc.Add(general);
            // The sub-schedule's own XML is parsed and nested as a child, matching what
            // GetSchedulerFromString reads back from "sche".
            XElement sche = XElement.Parse(ScheInstance.GetStringFromInstance());
            doc.Add(sche);
            sche = XElement.Parse(TargetStr);
            doc.Add(sche);
            // Enum values are written by name, which Enum.Parse accepts on the way back.
            general.Add(new XAttribute("name", ScheduleName), new XAttribute("id", ScheduleId), new XAttribute("type", ScheType),
                        new XAttribute("status", Status), new XAttribute("message", Message), new XAttribute("owner", CreatedBy),
                        new XAttribute("createdon", CreatedOn.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("lastmodified", LastModified.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("lastrun", LastRun.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("nextrun", NextRun.ToString(CultureInfo.InvariantCulture)));
            return doc.ToString();
        }
        #endregion
    }
}
