/*
 * Computes a single run time at RunHour:RunMinute on Date and serializes the schedule to a sche
 * XML element. GetNextRun returns the milliseconds until that moment; once it has passed, it
 * returns -1 with Expired status and nextRun set to DateTime.MinValue, and it never consults
 * EndTime. GetStringFromInstance writes the start, end, run date, minute and hour, while
 * GetInstanceFromString reads back only the run date, minute and hour.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

namespace GeneralLib.SchedulerUtil
{
    public partial class OnceSchedule : ScheduleBase
    {
        /// <summary>
        /// date on when this schedule should run.
        /// </summary>
        public DateTime Date;

        public override Double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double result;

            status = ScheduleStatus.Active;
            result = -1;

            // The full Date is used here, including any time part, but serialization writes only
            // Date.Date, so a time-of-day on Date is lost on a round trip.
            DateTime rd = this.Date.AddHours(this.RunHour);
            nextRun = rd.AddMinutes(this.RunMinute);

            if (nextRun < DateTime.Now)
            {
                nextRun = DateTime.MinValue;
                status = ScheduleStatus.Expired;
            }
            else
            {
                TimeSpan ts = (nextRun - DateTime.Now);
                result = ts.TotalMilliseconds;
            }

            return result;
        }

        public override String GetStringFromInstance()
        {
            XElement root = new XElement("sche");

            root.Add
            (
                new XAttribute("starton", this.StartTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("endon", this.EndTime.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("runon", this.Date.Date.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("minute", this.RunMinute),
                new XAttribute("hour", this.RunHour)
            );

            return root.ToString();
        }

        public static OnceSchedule GetInstanceFromString(String xmlStr)
        {
            XElement root = XElement.Parse(xmlStr);

            // A missing runon falls back to DateTime.MinValue, which makes GetNextRun report
            // Expired; missing minute and hour default to 30 and 17.
            var attr = root.Attribute("runon") ?? new XAttribute("runon", DateTime.MinValue.ToString(CultureInfo.InvariantCulture));
            DateTime runon = DateTime.Parse(attr.Value, CultureInfo.InvariantCulture);

            attr = root.Attribute("minute") ?? new XAttribute("minute", "30");
            int minute = int.Parse(attr.Value);

            attr = root.Attribute("hour") ?? new XAttribute("hour", "17");
            int hour = int.Parse(attr.Value);

            // The starton and endon attributes written by GetStringFromInstance are not read here.
            return new OnceSchedule(runon, hour, minute);
        }
    }
}
