/*
 * Works out when a monthly schedule should next run and converts the schedule to and from one XML
 * element. GetNextRun turns the month bitmask into sorted month numbers. It then passes them to
 * one of two interval methods, chosen by ScheType: fixed days of the month from MonthDates, or
 * weekday occurrences that GetDatesInMonthFromDays derives from WeekDaysCode and MonthWeeks. Both
 * methods look first for a run time still ahead in the current month. Failing that, they take the
 * next chosen month this year, else the first chosen month next year, and return milliseconds from
 * DateTime.Now. GetStringFromInstance and GetInstanceFromString use the same attribute names, so
 * the output of one can be parsed by the other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using GeneralLib.Maths;
using System.Globalization;

namespace GeneralLib.SchedulerUtil
{
    public partial class MonthlySchedule : ScheduleBase
    {
        /// <summary>
        /// Bitmask of MonthsOfYear flags; GetNextRun turns each set flag into a month number as its
        /// base-2 root plus one, so flag value 4 gives root 2 and month 3.
        /// </summary>
        public int MothsCode;
        public MonthlyScheduleType ScheType;
        /// <summary>
        /// Bitmask of MonthlyWeeks flags; each flag's base-2 root picks which occurrence of a
        /// weekday GetDatesInMonthFromDays uses.
        /// </summary>
        public int MonthWeeks;
        /// <summary>
        /// Days of the month used when ScheType is ByNumber; the interval method sorts it in place.
        /// </summary>
        public List<int> MonthDates;
        /// <summary>
        /// Bitmask of WeekDay flags used when ScheType is ByDay.
        /// </summary>
        public int WeekDaysCode;
        /// <summary>
        /// Builds a ByNumber schedule and leaves WeekDaysCode at zero. The dates list is stored as
        /// given, not copied, so the Sort in GetIntervalByNumber reorders the caller's list.
        /// </summary>
        public MonthlySchedule(int monthsCode, List<int> dates, int hour, int minute,
            DateTime startTime, DateTime endTime)
        {
            this.MothsCode = 1;
            MonthWeeks = 1;
            MonthDates = new List<int>();
            MothsCode = monthsCode;
            MonthDates = dates;
            RunHour = hour;
            RunMinute = minute;
            ScheType = MonthlyScheduleType.ByNumber;
            StartTime = startTime;
            EndTime = endTime;
        }

        /// <summary>
        /// Returns the milliseconds from now until nextRun; status is set to Active on every call
        /// here.
        /// </summary>
        public override double GetNextRun(out DateTime nextRun, out ScheduleStatus status)
        {
            double interval = 0;
            List<int> months = new List<int>();
            nextRun = DateTime.MinValue;
            status = ScheduleStatus.Active;

            // MothsCode must select at least one month, because both interval methods read
            // months[months.Count - 1], which throws on an empty list.
            foreach (MonthsOfYear mm in Enum.GetValues(typeof(MonthsOfYear)))
            {
                if ((MothsCode & (int)mm) != 0)
                {
                    months.Add(MathUtil.GetRootBase2((int)mm) + 1);
                }
            }

            // Sorting lets the interval methods treat months[0] as the first month of next year
            // and the last entry as the latest chosen month.
            months.Sort();

            if (ScheType == MonthlyScheduleType.ByDay)
            {
                interval = GetIntervalByDays(months, out nextRun);
            }
            else
            {
                interval = GetIntervalByNumber(months, out nextRun);
            }

            return interval;
        }

        /// <summary>
        /// Tries the current month first, walking the sorted dates until one gives a run time still
        /// ahead of now. Failing that, it builds the time from January 1 plus the first date, moved
        /// to the next chosen month of this year or the first chosen month of next year.
        /// </summary>
        private double GetIntervalByNumber(List<int> months, out DateTime scheduledTime)
        {
            double interval = 0;
            bool intervalFound = false;
            scheduledTime = DateTime.MinValue;
            MonthDates.Sort();
            bool isSameMonths = true;
            int lastMonth = months[months.Count - 1];
            // True when some chosen month is still ahead this year. Otherwise, unless a date remains
            // this month, the run moves to the first chosen month of next year.
            isSameMonths = lastMonth > DateTime.Now.Month;

            foreach (int monthInterest in months)
            {
                if (monthInterest == DateTime.Now.Month)
                {
                    foreach (int day in MonthDates)
                    {
                        // A date equal to today counts only if RunHour:RunMinute has not yet
                        // passed. A date before today leaves scheduledTime unchanged, so its
                        // interval is not positive and the loop moves on.
                        if (day == DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute);
                        }
                        else if (day > DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute).AddDays(day - DateTime.Now.Day);
                            // A date past the end of this month, such as 31 in a 30-day month,
                            // rolls into the next month. Resetting to midnight today makes its
                            // interval negative, so the date is skipped.
                            if (monthInterest != scheduledTime.Month)
                            {
                                scheduledTime = DateTime.Today;
                            }
                        }
                        interval = (scheduledTime - DateTime.Now).TotalMilliseconds;

                        if (interval > 0)
                        {
                            intervalFound = true;
                            break;
                        }

                    }
                }
                // Runs for each month in the list, including the current month when none of its
                // dates was still ahead.
                if (!intervalFound)
                {
                    // January 1 of this year at the run time, then moved forward to the first
                    // date; with MonthDates[0] = 5 this is January 5.
                    scheduledTime = DateTime.Today.AddDays(-(DateTime.Today.DayOfYear - 1)).AddHours(RunHour).AddMinutes(RunMinute);
                    scheduledTime = scheduledTime.AddDays(MonthDates[0] - 1);
                    // When a later month is chosen this year, months up to and including the
                    // current one are passed over until the first one after it.
                    if (isSameMonths)
                    {
                        if (monthInterest > DateTime.Now.Month)
                        {
                            // Continuing the example, month 3 turns January 5 into March 5.
                            // AddMonths clamps, so a first date of 31 moved into April lands on
                            // April 30.
                            scheduledTime = scheduledTime.AddMonths(monthInterest - 1);
                            interval = (scheduledTime - DateTime.Now).TotalMilliseconds;
                            break;
                        }
                    }
                    else if (monthInterest == lastMonth)
                    {
                        // No chosen month lies after the current one, so only the last entry moves
                        // the run to the first chosen month of next year; this keeps earlier
                        // entries from ending the loop.
                        scheduledTime = scheduledTime.AddYears(1).AddMonths(months[0] - 1);
                        interval = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                }
                if (intervalFound) break;
            }
            return interval;
        }

        /// <summary>
        /// Same search as GetIntervalByNumber, but each month's candidate days come from
        /// GetDatesInMonthFromDays, so they are real days of that month and need no roll-over
        /// check.
        /// </summary>
        private double GetIntervalByDays(List<int> months, out DateTime scheduledTime)
        {
            double interval = 0;
            bool intervalFound = false;
            scheduledTime = DateTime.MinValue;

            MonthDates.Sort();
            bool isSameMonths = true;
            int lastMonth = months[months.Count - 1];
            isSameMonths = lastMonth > DateTime.Now.Month;
            List<int> monthDays = new List<int>();

            foreach (int monthInterest in months)
            {
                if (monthInterest == DateTime.Now.Month)
                {
                    // Dates are recomputed from the year and month, because which days fall on the
                    // chosen weekdays changes from month to month.
                    foreach (int day in GetDatesInMonthFromDays(DateTime.Now.Year, DateTime.Now.Month))
                    {
                        if (day == DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute);
                        }
                        else if (day > DateTime.Now.Day)
                        {
                            scheduledTime = DateTime.Today.AddHours(RunHour).AddMinutes(RunMinute).AddDays(day - DateTime.Now.Day);
                        }
                        interval = (scheduledTime - DateTime.Now).TotalMilliseconds;

                        if (interval > 0)
                        {
                            intervalFound = true;
                            break;
                        }

                    }
                }
                if (!intervalFound)
                {
                    scheduledTime = DateTime.Today.AddDays(-(DateTime.Today.DayOfYear - 1)).AddHours(RunHour).AddMinutes(RunMinute);
                    if (isSameMonths)
                    {
                        if (monthInterest > DateTime.Now.Month)
                        {
                            scheduledTime = scheduledTime.AddMonths(monthInterest - 1);
                            monthDays = GetDatesInMonthFromDays(scheduledTime.Year, scheduledTime.Month);
                            // The first qualifying day of the target month, counted from its day
                            // 1. This needs WeekDaysCode and MonthWeeks to select at least one
                            // day; an empty list makes the index throw.
                            scheduledTime = scheduledTime.AddDays(monthDays[0] - 1);
                            interval = (scheduledTime - DateTime.Now).TotalMilliseconds;
                            break;
                        }
                    }
                    else if (monthInterest == lastMonth)
                    {
                        scheduledTime = scheduledTime.AddYears(1).AddMonths(months[0] - 1);
                        monthDays = GetDatesInMonthFromDays(scheduledTime.Year, scheduledTime.Month);
                        scheduledTime = scheduledTime.AddDays(monthDays[0] - 1);
                        interval = (scheduledTime - DateTime.Now).TotalMilliseconds;
                        break;
                    }
                }
                if (intervalFound) break;
            }
            return interval;
        }
        /// <summary>
        /// Lists, in ascending order without repeats, the days of the given month that fall on a
        /// weekday chosen by WeekDaysCode, in a week position chosen by MonthWeeks.
        /// </summary>
        private List<int> GetDatesInMonthFromDays(int year, int month)
        {
            int daysInMonth = DateTime.DaysInMonth(year, month);
            List<WeekDay> selectedDays = new List<WeekDay>();
            foreach (WeekDay wd in Enum.GetValues(typeof(WeekDay)))
            {
                if ((((int)wd) & WeekDaysCode) != 0)
                {
                    selectedDays.Add(wd);
                }
            }
            Dictionary<WeekDay, List<int>> dayPerDayDic = new Dictionary<WeekDay, List<int>>();

            for (int j = 1; j <= daysInMonth; j++)
            {
                // WeekDay is parsed from the DayOfWeek name, so its member names must match
                // DayOfWeek's, or Enum.Parse throws.
                WeekDay day =
                (WeekDay) Enum.Parse(typeof(WeekDay), new DateTime(year, month, j).DayOfWeek.ToString());

                if (selectedDays.Contains(day))
                {
                    if (!dayPerDayDic.ContainsKey(day))
                    {
                        dayPerDayDic[day] = new List<int>();
                    }
                    dayPerDayDic[day].Add(j);
                }
            }

            List<int> weekOfMonths = new List<int>();
            foreach (MonthlyWeeks mw in Enum.GetValues(typeof(MonthlyWeeks)))
            {
                if ((((int)mw) & MonthWeeks) != 0)
                {
                    // Flag value 1 gives position 0 (first occurrence), 2 gives 1, 8 gives 3 and
                    // 16 gives 4.
                    weekOfMonths.Add(MathUtil.GetRootBase2((int)mw));
                }
            }
            
            List<int> daysToReturn = new List<int>();
            foreach (WeekDay day in selectedDays)
            {
                foreach (int weekOfTheMonth in weekOfMonths)
                {
                    switch (weekOfTheMonth)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Every month has at least 28 days, so each weekday occurs four or
                            // more times; a selected day always has a list here and positions 0 to
                            // 3 always exist.
                            if (dayPerDayDic[day].Count > weekOfTheMonth) daysToReturn.Add(dayPerDayDic[day][weekOfTheMonth]);
                            break;
                        case 4:
                            // Position 4 takes the fifth occurrence if there is one, else the
                            // fourth, which is the last in the month. In a 31-day month starting
                            // on a Wednesday, the Wednesdays 1, 8, 15, 22, 29 give 29, while the
                            // Mondays 6, 13, 20, 27 give 27. Positions above 4 match no case and
                            // add nothing.
                            if (dayPerDayDic[day].Count > 4) daysToReturn.Add(dayPerDayDic[day][4]);
                            else if (dayPerDayDic[day].Count > 3) daysToReturn.Add(dayPerDayDic[day][3]);
                            break;
                    }
                }
            }


            // Union of the list with itself drops duplicate days, and the result is sorted in day
            // order.
            return daysToReturn.Union(daysToReturn).OrderBy(d => d).ToList();
        }




        /// <summary>
        /// Writes every setting as an attribute of one sche element. Times use the invariant
        /// culture and ScheType is written by its enum name, so GetInstanceFromString can parse
        /// them back.
        /// </summary>
        public override string GetStringFromInstance()
        {
            XElement monthlySche = new XElement("sche");
            monthlySche.Add(new XAttribute("starton", StartTime.ToString(CultureInfo.InvariantCulture)), 
                new XAttribute("endon", EndTime.ToString(CultureInfo.InvariantCulture)), 
                new XAttribute("type", ScheType),
                new XAttribute("months", MothsCode), 
                new XAttribute("monthweeks", MonthWeeks),
                new XAttribute("weekdays", WeekDaysCode), 
                new XAttribute("monthdays", string.Join(",", MonthDates.ToArray())),
                new XAttribute("minute", RunMinute), 
                new XAttribute("hour", RunHour));
            return monthlySche.ToString();
        }
        /// <summary>
        /// Reverses GetStringFromInstance. Missing attributes take defaults: minute 30, hour 17,
        /// months 1, monthdays 1, monthweeks 1, weekdays 1, type ByDay, and DateTime.MinValue for
        /// starton and endon.
        /// </summary>
        public static MonthlySchedule GetInstanceFromString(string xmlStr)
        {
            MonthlySchedule sche;
            XElement monthlySche = XElement.Parse(xmlStr);
            int rMin = Convert.ToInt32((monthlySche.Attribute("minute") ??
                              new XAttribute("minute", 30)).Value);

            // An empty monthdays value splits into one empty string, which Convert.ToInt32 rejects
            // with a FormatException in the ByNumber branch.
            string[] monthDatesStr = (monthlySche.Attribute("monthdays") ?? new XAttribute("monthdays", 1)).Value.Split(',');
            XAttribute monthAttr = monthlySche.Attribute("months");
            if (monthAttr == null)
            {
                monthAttr = new XAttribute("months", 1);
            }
            int monthsCode = Convert.ToInt32(monthAttr.Value);
            DateTime st;
            DateTime et;
            int rMonWeek;
            int rHour = Convert.ToInt32((monthlySche.Attribute("hour") ?? new XAttribute("hour", 17)).Value);
            var monthlyType = (MonthlyScheduleType)Enum.Parse(typeof(MonthlyScheduleType), (string)(monthlySche.Attribute("type") ?? new XAttribute("type", MonthlyScheduleType.ByDay)));
            st = monthlySche.Attribute("starton") == null ? DateTime.MinValue : DateTime.Parse((string)monthlySche.Attribute("starton"), CultureInfo.InvariantCulture);
            et = monthlySche.Attribute("endon") == null ? DateTime.MinValue : DateTime.Parse((string)monthlySche.Attribute("endon"), CultureInfo.InvariantCulture);
            // Only the chosen type's attributes are used: ByDay reads monthweeks and weekdays and
            // ignores monthdays, while any other type reads only monthdays.
            if (monthlyType == MonthlyScheduleType.ByDay)
            {
                XAttribute monthWeekAttr = monthlySche.Attribute("monthweeks");
                if (monthWeekAttr == null)
                {
                    monthWeekAttr = new XAttribute("monthweeks", 1);
                }
                rMonWeek = Convert.ToInt32(monthWeekAttr.Value);
                int rWeekDay = Convert.ToInt32((monthlySche.Attribute("weekdays") ?? new XAttribute("weekdays", 1)).Value);
                sche = new MonthlySchedule(monthsCode, rMonWeek, rWeekDay, rHour, rMin, st, et);
            }
            else
            {
                List<int> rMonthDates = new List<int>();
                foreach (string s in monthDatesStr)
                {
                    rMonthDates.Add(Convert.ToInt32(s));
                }
                sche = new MonthlySchedule(monthsCode, rMonthDates, rHour, rMin, st, et);
            }

            return sche;
        }
    }
}
