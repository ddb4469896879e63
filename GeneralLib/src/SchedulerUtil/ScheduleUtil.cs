using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Timers;
using System.Management;
using System.Threading;
namespace GeneralLib.SchedulerUtil
{
    /// <summary>
    /// Schedule related codes, which is moved from SUtil
    /// </summary>
    public class ScheduleUtil
    {
        /// <summary>
        /// Schedule File Directory Name
        /// </summary>
        public static string ScheduleDirName = "ScheduleFiles";
        /// <summary>
        /// Schedule Directory Path
        /// </summary>
        private static string schedulerDir = string.Empty;
        /// <summary>
        /// Schedule Directory Property
        /// </summary>
        public static string GetSchedulerDir
        {
            get
            {
                // The path is built once from the assembly's folder and cached; setting
                // ScheduleDirName later does not move it.
                if (string.IsNullOrEmpty(schedulerDir))
                {
                    //Executing Path
                    string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    //Schedule Directory
                    schedulerDir = System.IO.Path.Combine(path, ScheduleDirName);
                }
                return schedulerDir;
            }
        }

        /// <summary>
        /// Existing Schedule Collection
        /// </summary>
        public static Dictionary<string, ASNTimer> triggers = new Dictionary<string, ASNTimer>();

        /// <summary>
        /// Start TaskSchedule.
        /// 1. Disabled, no change
        /// 2. Else remove previous timer if any
        ///    Get Next run
        ///    If continues initialize timer and add to triggers
        ///    save schedule
        /// </summary>
        public static bool StartSchedule(ASNScheduler scheduler)
        {
            double ms;
            ASNTimer timer = null;
            TimeSpan longestPeriod;
            bool isSuccess = false;
            try
            {
                // A disabled schedule keeps any timer it already has, is not saved again, and
                // returns false.
                if (scheduler.Status != ScheduleStatus.Disabled)
                {
                    //Existing task, remove
                    if (triggers.ContainsKey(scheduler.ScheduleId))
                    {
                        timer = triggers[scheduler.ScheduleId];
                        timer.Close();
                        timer.Enabled = false;
                        timer.Dispose();
                        triggers.Remove(scheduler.ScheduleId);
                    }
                    //Get next run time
                    ms = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
                    // GetNextRun sets Status to Active or Expired, so a schedule can still be saved
                    // without a timer when no run is left.
                    if (scheduler.Status == ScheduleStatus.Active && ms > 0)
                    {
                        // System.Timers.Timer rejects an interval above int.MaxValue milliseconds,
                        // about 24.8 days, so a farther run is reached in 14-day hops of
                        // 1,209,600,000 ms and re-checked on each firing.
                        if (ms >= int.MaxValue)
                        {
                            longestPeriod = new TimeSpan(14, 0, 0, 0);
                            ms = longestPeriod.TotalMilliseconds;
                        }

                        timer = new ASNTimer(ms);
                        timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                        timer.Enabled = true;
                        timer.AutoReset = true;
                        timer.Tag = scheduler;

                        // This Add cannot meet a duplicate key, because any entry for the id was
                        // removed above.
                        triggers.Add(scheduler.ScheduleId, timer);
                    }
                    SaveSchedule(scheduler);
                    isSuccess = true;
                }
            }
            catch { }
            return isSuccess;
        }

        
        /// <summary>
        /// Timer Elapsed Event Handler 
        /// </summary>
        static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ASNTimer timer = sender as ASNTimer;
            ASNScheduler scheduler = timer.Tag as ASNScheduler;
            // The timer is stopped while the next interval is worked out, so AutoReset cannot fire
            // it again during this handler.
            timer.Enabled = false;
            double ms = 0;
            // A firing is only a run when today is the planned run date; a 14-day hop that lands
            // early just plans the next wait without starting the job.
            if (DateTime.Today == scheduler.NextRun.Date)
            {
                // The next run is worked out before the job thread starts, so NextRun and Status
                // already point past this run when the job begins.
                ms = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
                if (scheduler.Status != ScheduleStatus.Active) ms = 0;
                System.Threading.Thread t = new System.Threading.Thread(ASNScheduler.DelTarget);
                t.Start(scheduler);
                // Running is set after GetNextRun and overwrites the status it returned, and that
                // is the status saved below.
                scheduler.Status = ScheduleStatus.Running;
            }
            else
            {
                ms = scheduler.ScheInstance.GetNextRun(out scheduler.NextRun, out scheduler.Status);
                if (scheduler.Status != ScheduleStatus.Active) ms = 0;
            }
            // Zero or less means there is no further run, so the timer stays off but remains in
            // triggers.
            if (ms > 0)
            {
                if (ms >= int.MaxValue)
                {
                    TimeSpan longestPeriod = new TimeSpan(14, 0, 0, 0);
                    ms = longestPeriod.TotalMilliseconds;
                }
                timer.Interval = ms;
                timer.Enabled = true;
            }
            else
            {
                timer.Enabled = false;
            }
            // The file is rewritten on every firing so the saved NextRun and Status follow the
            // timer.
            SaveSchedule(scheduler);
        }

        /// <summary>
        /// Save schedule into directory, then start it
        /// </summary>
        public static bool SaveAndStartSchedule(ASNScheduler scheduler)
        {
            // The result reports only this first save; StartSchedule saves again and its result is
            // ignored.
            bool ret = SaveSchedule(scheduler);
            StartSchedule(scheduler);
            return ret;
        }

        /// <summary>
        /// Write Schedule into directory
        /// </summary>
        public static bool SaveSchedule(ASNScheduler scheduler)
        {
            XElement xml;
            bool isSuccess = false;
            try
            {
                //Create path
                string path = Path.Combine(GetSchedulerDir, string.Format("{0}.xml", scheduler.ScheduleId));

                //Prepare data
                xml = XElement.Parse(scheduler.GetStringFromInstance());

                //Save
                xml.Save(path);
                isSuccess = true;
            }
            catch { }
            return isSuccess;
        }
        /// <summary>
        /// Write Schedule into directory
        /// </summary>
        public static bool SaveSchedule(string scheId, string scheElt)
        {
            XElement xml;
            bool isSuccess = false;
            try
            {
                //Create path
                string path = Path.Combine(GetSchedulerDir, string.Format("{0}.xml", scheId));

                //Prepare data
                xml = XElement.Parse(scheElt);

                //Save
                xml.Save(path);
                isSuccess = true;
            }
            catch { }
            return isSuccess;
        }
        /// <summary>
        /// Start Multiple schedules
        /// </summary>
        /// <param name="schedulers"></param>
        public static void StartMultipleSchedules(List<ASNScheduler> schedulers)
        {
            foreach (ASNScheduler scheduler in schedulers)
            {
                StartSchedule(scheduler);
            }
        }

        /// <summary>
        /// Enable or disable a schedule
        /// </summary>
        public static void EnableDisableSchedule(string scheduleId, bool enable)
        {
            // An id with no timer is ignored; nothing is saved, so the change lasts only while the
            // process runs.
            if (triggers.ContainsKey(scheduleId))
            {
                triggers[scheduleId].Enabled = enable;
            }
        }

        /// <summary>
        /// Remove a schedule and revome the schedule file if any.
        /// </summary>
        public static bool RemoveSchedule(string scheduleId)
        {
            bool ret = false;

            //Terminate running task if any
            if (triggers.ContainsKey(scheduleId))
            {
                triggers[scheduleId].Close();
                triggers[scheduleId].Enabled = false;
                triggers[scheduleId].Dispose();

                //Remove from trigger
                triggers.Remove(scheduleId);
            }
            //Schedule File Path
            string path = Path.Combine(GetSchedulerDir, string.Format("{0}.xml", scheduleId));
            // True only when a file was deleted; an id that had a timer but no file returns false.
            if (File.Exists(path))
            {
                File.Delete(path);
                ret = true;
            }
            return ret;
        }
    }
}
