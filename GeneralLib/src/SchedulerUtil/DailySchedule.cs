/*
 * Computes a run time that repeats every RunEveryNDays days and round-trips the schedule's
 * settings through a small XML element. GetNextRun takes the later of today and the start date at
 * RunHour:RunMinute, steps it forward until it is not in the past, and marks the schedule Expired
 * once that moment lies after EndTime. GetStringFromInstance writes the settings as attributes of
 * a sche element, and GetInstanceFromString reads them back, filling in a default for any missing
 * attribute.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

namespace GeneralLib.SchedulerUtil
{
    public partial class DailySchedule : ScheduleBase
    {
        /// <summary>
        /// number of days between each next.
        /// </summary>
        public int RunEveryNDays;

        /// <summary>
        /// calculates the next run and the milliseconds left until it.
        /// </summary>
        public override Double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            Double result;

            status = ScheduleStatus.Active;
            result = -1;

            // Only the date part is kept, so the hour and minute below are counted from midnight;
            // for example, RunHour 17 and RunMinute 30 give 17:30 on day d.
            DateTime d = this.StartTime.Date > DateTime.Today ? this.StartTime.Date : DateTime.Today;
            var rt = d.AddHours(this.RunHour);
            nextRun = rt.AddMinutes(this.RunMinute);

            // Steps forward in RunEveryNDays days from the run time of today or of the start date,
            // whichever is later, until it is not in the past; a RunEveryNDays of zero or less
            // never ends this loop.
            while (nextRun < DateTime.Now)
                nextRun = nextRun.AddDays(this.RunEveryNDays);

            TimeSpan ts = nextRun - DateTime.Now;
            // The milliseconds are returned even when status ends up Expired, so callers need to
            // check status and not only the returned value.
            result = ts.TotalMilliseconds;

            // The comparison is strict, so a run exactly at EndTime stays Active; with an EndTime
            // of DateTime.MinValue, which is the default when endon is missing on parse, every run
            // is Expired.
            if (nextRun > this.EndTime)
                status = ScheduleStatus.Expired;

            return result;
        }

        public override String GetStringFromInstance()
        {
            XElement root = new XElement("sche");

            // Dates are written with the invariant culture so that GetInstanceFromString, which
            // parses with the same culture, can read them back on any machine.
            root.Add
            (
                new XAttribute("starton", this.StartTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("endon", this.EndTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("runfor", this.RunEveryNDays),
                new XAttribute("minute", this.RunMinute),
                new XAttribute("hour", this.RunHour)
            );

            return root.ToString();
        }

        public static DailySchedule GetInstanceFromString(String xmlStr)
        {
            // XElement.Parse throws on malformed XML, and the int.Parse calls below throw on
            // non-numeric attribute values.
            XElement root = XElement.Parse(xmlStr);

            // A missing attribute is replaced by a default: DateTime.MinValue for starton and
            // endon, 1 for runfor, 30 for minute and 17 for hour.
            XAttribute attr = root.Attribute("starton") ??
                                    new XAttribute("starton", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            DateTime startTime = DateTime.Parse(attr.Value, CultureInfo.InvariantCulture);

            attr = root.Attribute("endon") ??
                        new XAttribute("endon", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            DateTime endTime = DateTime.Parse(attr.Value, CultureInfo.InvariantCulture);

            attr = root.Attribute("runfor") ??
                        new XAttribute("runfor", "1");
            int runfor = int.Parse(attr.Value);

            attr = root.Attribute("minute") ??
                        new XAttribute("minute", "30");
            int minute = int.Parse(attr.Value);

            attr = root.Attribute("hour") ??
                        new XAttribute("hour", "17");
            int hour = int.Parse(attr.Value);

            return new DailySchedule(runfor, hour, minute, startTime, endTime);
        }
    }
}
