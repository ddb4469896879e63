using System;

namespace GeneralLib.SchedulerUtil
{
    /// <summary>
    /// Base for schedules; GetNextRun returns milliseconds until the next run and sets status,
    /// GetStringFromInstance writes the schedule as XML.
    /// </summary>
    public abstract class ScheduleBase
    {
        /// <summary>
        /// the hour at which the calender/notification have to be run.[0 - 24].
        /// </summary>
        public int RunHour;

        /// <summary>
        /// the minute at which the calender/notification have to be run.[0 - 60].
        /// </summary>
        public int RunMinute;

        /// <summary>
        /// time from which the notification should start..
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// time after which the notification should stop..
        /// </summary>
        public DateTime EndTime;

        public abstract double GetNextRun(out DateTime nextRun, out ScheduleStatus status);

        public abstract String GetStringFromInstance();
    }
}
