/*
 * Computes when a schedule that repeats on chosen weekdays every N weeks, at a set hour and
 * minute, runs next. It also writes the schedule to an XML element and reads it back using the
 * same attribute names. GetNextRun builds one candidate per selected weekday and picks the
 * soonest.
 */
using System;
using GeneralLib.Maths;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;

namespace GeneralLib.SchedulerUtil
{
    public partial class WeeklySchedule : ScheduleBase
    {  

        public int RunEveryNWeeks = 1;
        /// <summary>
        /// Bit mask that is tested against each WeekDay value to choose the run days.
        /// </summary>
        public int DaysCode = 254;


        public override double GetNextRun(out DateTime nextRun,out ScheduleStatus status)
        {
            double minMs = 0;
            var nextRuns = new Dictionary<double,DateTime>();
            var daysToRunIdx = new List<WeekDay>();
            DateTime weekStart;
            status = ScheduleStatus.Active;

            foreach (WeekDay weekDay in Enum.GetValues(typeof(WeekDay)))
            {
                // At least one WeekDay must match, because Keys.Min() below throws on an empty
                // dictionary.
                if (((int)weekDay & DaysCode) == 0 ) continue;
                daysToRunIdx.Add(weekDay);
            }
            // DayOfWeek counts Sunday as 0, so this moves back to the Sunday of StartTime's week
            // and starts at its midnight.
            weekStart = StartTime.Date.AddDays(-(int)StartTime.DayOfWeek);
            foreach (WeekDay weekDay in daysToRunIdx)
            {
                DateTime runDateTime;
                TimeSpan tSpan;

                runDateTime = weekStart.AddDays(MathUtil.GetRootBase2((int)weekDay)).AddHours(RunHour).AddMinutes(RunMinute);
                // Steps forward by whole periods until the candidate is after now, so alternate
                // weeks stay aligned to StartTime's week. For example, with RunEveryNWeeks = 2, a
                // candidate three days in the past moves 14 days ahead.
                while (runDateTime <= DateTime.Now)
                {
                    runDateTime = runDateTime.AddDays(7 * RunEveryNWeeks);
                }
                tSpan = runDateTime - DateTime.Now;
                nextRuns.Add(tSpan.TotalMilliseconds, runDateTime);
               
            }
            // The smallest gap is the soonest run. It is both returned and used to look up that
            // run's time.
            minMs = nextRuns.Keys.Min();

            nextRun = nextRuns[minMs];
            // The schedule is marked Expired only when even the soonest run falls after EndTime.
            // nextRun is still set.
            if (nextRun > this.EndTime) 
            {
                status = ScheduleStatus.Expired;
            }
            return minMs ;
        }

     
        public override string GetStringFromInstance()
        {
            var retVal = new XElement("sche");
            // Invariant culture lets GetInstanceFromString parse the dates back the same way on
            // any machine.
            retVal.Add(new XAttribute("starton", this.StartTime.ToString(CultureInfo.InvariantCulture)),
                       new XAttribute("endon", this.EndTime.ToString(CultureInfo.InvariantCulture)),
                       new XAttribute("runfor", this.RunEveryNWeeks),
                       new XAttribute("days", this.DaysCode),
                       new XAttribute("minute", this.RunMinute),
                       new XAttribute("hour", this.RunHour));
            return retVal.ToString();
        }

        public static WeeklySchedule GetInstanceFromString(string xmlStr)
        {
            int runEveryNWeeks;
            int schDays;
            int runHour, runMin;
            DateTime startTime, endTime;
            XElement xml;

            xml = XElement.Parse(xmlStr);
            // Missing attributes take defaults: DateTime.MinValue for both dates, one week, days
            // code 1, minute 30 and hour 17.
            startTime = DateTime.Parse((xml.Attribute("starton") ?? new XAttribute("starton", DateTime.MinValue.ToString(CultureInfo.InvariantCulture))).Value, CultureInfo.InvariantCulture);
            endTime = DateTime.Parse((xml.Attribute("endon") ?? new XAttribute("endon", DateTime.MinValue.ToString(CultureInfo.InvariantCulture))).Value, CultureInfo.InvariantCulture);
            runEveryNWeeks = int.Parse((xml.Attribute("runfor") ?? new XAttribute("runfor", 1)).Value);
            schDays = int.Parse((xml.Attribute("days") ?? new XAttribute("days", 1)).Value);
            runMin = int.Parse(xml.Attribute("minute")?.Value ?? "30");
            runHour = int.Parse((xml.Attribute("hour") ?? new XAttribute("hour", 17)).Value);
            return new WeeklySchedule( runEveryNWeeks, schDays, runHour, runMin, startTime, endTime);
        }
    }
}
