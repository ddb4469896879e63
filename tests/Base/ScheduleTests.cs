using System;
using System.Collections.Generic;
using GeneralLib.SchedulerUtil;
using Xunit;

namespace Tests.Base
{
    public class ScheduleTests
    {
        static DateTime FirstRun(Func<DateTime, bool> isRunDay, int hour)
        {
            for (DateTime day = DateTime.Today; ; day = day.AddDays(1))
                if (isRunDay(day) && day.AddHours(hour) > DateTime.Now)
                    return day.AddHours(hour);
        }

        [Fact]
        public void DailyScheduleRunsNextDueTimeAndExpiresAfterEnd()
        {
            DateTime next;
            ScheduleStatus status;
            double ms = new DailySchedule(1, 3, 0, DateTime.Today.AddDays(-5), DateTime.Today.AddYears(1)).GetNextRun(out next, out status);

            Assert.Equal(FirstRun(d => true, 3), next);
            Assert.Equal(ScheduleStatus.Active, status);
            Assert.InRange(ms, 1, TimeSpan.FromDays(1).TotalMilliseconds);

            new DailySchedule(1, 3, 0, DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-2)).GetNextRun(out next, out status);
            Assert.Equal(ScheduleStatus.Expired, status);
        }

        [Fact]
        public void WeeklyScheduleRunsOnTheChosenWeekday()
        {
            DateTime next;
            ScheduleStatus status;
            DateTime sunday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek - 14);
            new WeeklySchedule(1, (int)WeekDay.Wednesday, 22, 0, sunday, DateTime.Today.AddYears(1)).GetNextRun(out next, out status);

            Assert.Equal(FirstRun(d => d.DayOfWeek == DayOfWeek.Wednesday, 22), next);
            Assert.Equal(ScheduleStatus.Active, status);
        }

        [Fact]
        public void MonthlyScheduleRunsOnTheChosenDateOfChosenMonths()
        {
            DateTime next;
            ScheduleStatus status;
            int allMonths = 4095;
            new MonthlySchedule(allMonths, new List<int> { 1 }, 23, 0, DateTime.Today.AddYears(-1), DateTime.Today.AddYears(2)).GetNextRun(out next, out status);

            Assert.Equal(FirstRun(d => d.Day == 1, 23), next);
        }

        [Fact]
        public void StartedScheduleThatIsDueGetsItsTimer()
        {
            ASNScheduler scheduler = new ASNScheduler
            {
                ScheduleId = Guid.NewGuid().ToString(), ScheType = ScheduleType.Daily, Status = ScheduleStatus.Enabled,
                ScheInstance = new DailySchedule(1, 2, 0, DateTime.Today, DateTime.Today.AddYears(1)), TargetStr = "<target />"
            };

            Assert.True(ScheduleUtil.StartSchedule(scheduler));
            Assert.True(ScheduleUtil.triggers.ContainsKey(scheduler.ScheduleId));
            ScheduleUtil.RemoveSchedule(scheduler.ScheduleId);
        }
    }
}
