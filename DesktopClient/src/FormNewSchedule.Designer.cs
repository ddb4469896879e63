using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using GeneralLib;
using CommonLib;
using GeneralLib.SchedulerUtil;

namespace DesktopClient
{
    public partial class FormNewSchedule : FormBase
    {

        #region Member Functions

        private void SetValueToTriggerUI(ASNScheduler asnScheduler)
        {
            if (asnScheduler.ScheInstance.EndTime != DateTime.MinValue)
            {
                dtpEndOn.Value = asnScheduler.ScheInstance.EndTime;
                dtpStartOn.Value = asnScheduler.ScheInstance.StartTime;
            }

            dtpRunOn.Value = new DateTime(DateTime.Now.Year,
                DateTime.Now.Month, DateTime.Now.Day, 
                asnScheduler.ScheInstance.RunHour, 
                asnScheduler.ScheInstance.RunMinute, 0);

            switch (asnScheduler.ScheType)
            {
                case ScheduleType.Daily:
                    rbDaily.Checked = true;
                    var dailySchedule =
                        (DailySchedule)asnScheduler.ScheInstance;
                    nudRecurDaysfrDay.Text =
                        dailySchedule.RunEveryNDays.ToString();
                    break;
                case ScheduleType.Weekly:
                    rbWeekly.Checked = true;
                    var weeklySchedule =
                        (WeeklySchedule)asnScheduler.ScheInstance;
                    nudRecurdaysfrWeekly.Text =
                        weeklySchedule.RunEveryNWeeks.ToString();
                    List<string> listWeekds = ConstString.GetDaysFromCode(
                        weeklySchedule.DaysCode);
                    foreach (string day in listWeekds)
                    {
                        foreach (object obj in chklstbxWeekly.Items)
                        {
                            if (obj.ToString().ToLower() == day.ToLower())
                            {
                                int index = chklstbxWeekly.Items.IndexOf(obj);
                                chklstbxWeekly.SetItemChecked(index, true);
                            }
                        }
                    }
                    break;
                case ScheduleType.Monthly:
                    rbMonthly.Checked = true;
                    var monthlySchedule =
                        (MonthlySchedule)asnScheduler.ScheInstance;

                    List<string> monthsCode =
                                ConstString.GetMonthsFromCode(
                                monthlySchedule.MothsCode);
                    tbMonthMonthly.Text = string.Join(", ", monthsCode.ToArray());
                    foreach (string month in monthsCode)
                    {
                        MonthsOfYear monthsOfYear =
                            (MonthsOfYear) Enum.Parse(typeof(MonthsOfYear),
                                                      month);
                        chklstbxMonthly.SetItemChecked(
                            chklstbxMonthly.Items.IndexOf(monthsOfYear),
                            true);
                    }
                    
                    if (monthlySchedule.ScheType ==
                        MonthlyScheduleType.ByNumber)
                    {
                        rdobDay.Checked = true;
                        rdobtnOn.Checked = false;
                        foreach (int item in monthlySchedule.MonthDates)
                        {
                            int index =
                                chklstbxMonthDays.Items.IndexOf(
                                    item);
                            chklstbxMonthDays.SetItemChecked(
                                index,
                                true);
                        }
                        tbDayMonthly.Text = string.Join(", ", monthlySchedule.MonthDates);
                    }
                    else
                    {
                        rdobDay.Checked = false;
                        rdobtnOn.Checked = true;
                        List<string> monthWeekCode =
                            ConstString.GetWeeksFromCode(
                                monthlySchedule.MonthWeeks);
                        tbOnEnumMonthly.Text = string.Join(", ", monthWeekCode);
                        foreach (string item in monthWeekCode)
                        {
                            MonthlyWeeks monthlyWeeks =
                                (MonthlyWeeks) Enum.Parse(typeof(MonthlyWeeks),
                                                          item);
                            chklstbxMonthlyWeeks.SetItemChecked(
                                chklstbxMonthlyWeeks.Items
                                    .IndexOf(monthlyWeeks),
                                true);
                        }
                        List<string> weekCodes =
                            ConstString.GetDaysFromCode(
                                monthlySchedule.WeekDaysCode);
                        tbOnWeekDaysMonthly.Text =
                            string.Join(", ", weekCodes.ToArray());
                        foreach (string item in weekCodes)
                        {
                            WeekDay weekDay =
                                (WeekDay) Enum.Parse(typeof(WeekDay),
                                                     item);
                            chklstbxWeekDayOn.SetItemChecked(
                                chklstbxWeekDayOn.Items.IndexOf(weekDay),
                                true);
                        }
                    }
                    break;
                case ScheduleType.Once:
                    rbOneTime.Checked = true;
                    var onceSchedule =
                        (OnceSchedule)asnScheduler.ScheInstance;
                    dtpOnetime.Value = onceSchedule.Date;
                    break;
            }
        }

        private CommonLib.NewScheduleInfo GetValueFromGridRow(int rowIndex)
        {
            CommonLib.NewScheduleInfo newScheduleInfo = new CommonLib.NewScheduleInfo();

            newScheduleInfo.Computers =
                dgvComputers.Rows[rowIndex].Cells["Computers"].Value.ToString();

            List<string> features;
            if (dgvComputers.Rows[rowIndex].Cells["Features"].Value.ToString()
                    .Contains(','))
            {
                features = dgvComputers.Rows[rowIndex].Cells["Features"].Value.ToString()
                .Split(',').ToList();
            }
            else
            {
                features = new List<string>();
                features.Add(dgvComputers.Rows[rowIndex].Cells["Features"].Value.ToString());
            }
            newScheduleInfo.Features = features;

            newScheduleInfo.UserName =
                dgvComputers.Rows[rowIndex].Cells["Runas"].Value.ToString();

            return newScheduleInfo;
        }

        private void ShowControlInTrigger(Control control)
        {
            this.pnlTriggerContent.Controls.Clear();

            control.Dock = DockStyle.Fill;
            this.pnlTriggerContent.Controls.Add(control);
            control.Show();
        }

        private void ResetControls()
        {
            foreach (WeekDay weekday in Enum.GetValues(typeof(WeekDay)))
            {
                chklstbxWeekly.Items.Remove(weekday);
                chklstbxWeekDayOn.Items.Remove(weekday);
            }
            foreach (MonthsOfYear monthsOfYear in
                     Enum.GetValues(typeof(MonthsOfYear)))
            {
                chklstbxMonthly.Items.Remove(monthsOfYear);
            }
            for (int i = 1; i <= 31; ++i)
            {
                chklstbxMonthDays.Items.Remove(i);
            }
            foreach (MonthlyWeeks monthlyWeeks in 
                     Enum.GetValues(typeof(MonthlyWeeks)))
            {
                chklstbxMonthlyWeeks.Items.Remove(monthlyWeeks);
            }
        }

        private List<string> GetEmailIdList()
        {
            List<string> emailIdList = new List<string>();

            foreach (object item in lstbxEmailId.Items)
            {
                emailIdList.Add(item.ToString());
            }

            return emailIdList;
        }

        
        private List<string> GetSelectedWeekDays()
        {
            List<string> selectedDays =
                new List<string>();

            foreach (object item in chklstbxWeekly.CheckedItems)
            {
                selectedDays.Add(item.ToString());
            }
            return selectedDays;
        }

        private List<int> GetSelectedDates(string strDates)
        {
            List<int> selectedDays =
                new List<int>();
            
            foreach (string day in strDates.Split(','))
            {
                selectedDays.Add(int.Parse(day.Trim()));
            }
            
            return selectedDays;
        }

        private int GetMonthWeeksCode(string monthlyWeeks)
        {
            int monthWeekCode = 0;
            string[] weeks = monthlyWeeks.Split(',');
            for (int i = 0; i < weeks.Length; i++)
            {
                string eachWeekStr = weeks[i];
                MonthlyWeeks monthWeek=(MonthlyWeeks)Enum.Parse(typeof(MonthlyWeeks), eachWeekStr.Trim());
                monthWeekCode = monthWeekCode + (int)monthWeek;
                
            }
            return monthWeekCode;


        }

        #endregion
    }
}
