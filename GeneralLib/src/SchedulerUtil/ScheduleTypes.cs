using System;
using System.Collections.Generic;

namespace GeneralLib.SchedulerUtil
{
    /// <summary>
    /// Active and Expired come from GetNextRun; the others are set by the scheduler and its callers.
    /// </summary>
    public enum ScheduleStatus
    {
        Active,
        Expired,
        Enabled,
        Disabled,
        Running,
        Failed
    }

    public enum ScheduleType
    {
        Once,
        Daily,
        Weekly,
        Monthly
    }

    public enum MonthlyScheduleType
    {
        ByNumber,
        ByDay
    }

    /// <summary>
    /// Named as System.DayOfWeek, so a DayOfWeek name parses to its flag.
    /// </summary>
    [Flags]
    public enum WeekDay
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    [Flags]
    public enum MonthsOfYear
    {
        January = 1,
        February = 2,
        March = 4,
        April = 8,
        May = 16,
        June = 32,
        July = 64,
        August = 128,
        September = 256,
        October = 512,
        November = 1024,
        December = 2048
    }

    /// <summary>
    /// The fifth flag (index 4) is the last week of the month.
    /// </summary>
    [Flags]
    public enum MonthlyWeeks
    {
        First = 1,
        Second = 2,
        Third = 4,
        Fourth = 8,
        Last = 16
    }

    public partial class OnceSchedule
    {
        public OnceSchedule(DateTime date, int hour, int minute)
        {
            Date = date;
            RunHour = hour;
            RunMinute = minute;
        }
    }

    public partial class DailySchedule
    {
        public DailySchedule(int runEveryNDays, int hour, int minute, DateTime startTime, DateTime endTime)
        {
            RunEveryNDays = runEveryNDays;
            RunHour = hour;
            RunMinute = minute;
            StartTime = startTime;
            EndTime = endTime;
        }
    }

    public partial class WeeklySchedule
    {
        public WeeklySchedule(int runEveryNWeeks, int daysCode, int hour, int minute, DateTime startTime, DateTime endTime)
        {
            RunEveryNWeeks = runEveryNWeeks;
            DaysCode = daysCode;
            RunHour = hour;
            RunMinute = minute;
            StartTime = startTime;
            EndTime = endTime;
        }
    }

    public partial class MonthlySchedule
    {
        public MonthlySchedule(int monthsCode, int monthWeeks, int weekDaysCode, int hour, int minute,
            DateTime startTime, DateTime endTime)
        {
            MothsCode = monthsCode;
            MonthWeeks = monthWeeks;
            WeekDaysCode = weekDaysCode;
            MonthDates = new List<int>();
            RunHour = hour;
            RunMinute = minute;
            ScheType = MonthlyScheduleType.ByDay;
            StartTime = startTime;
            EndTime = endTime;
        }
    }

    public partial class ASNTimer
    {
        public ASNTimer(double interval) : base(interval)
        {
        }
    }
}
