using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELNELIAUtil;
using System.Xml.Linq;
using GeneralLib;
using CommonLib;
using IADManager;
using GeneralLib.SchedulerUtil;


namespace DesktopClient
{
    public partial class FormNewSchedule : FormBase
    {

        private bool SaveScheduleDetail()
        {
            try
            {
                // The local service port comes from the "port" element of ServiceSettings.xml. A
                // missing file or element throws, and the catch below turns that into a false
                // result.
                string portFile = ASNFilePath + "ServiceSettings.xml";
                XElement portSettings = XElement.Load(portFile);
                string port = portSettings.Element("port").Value;
                IADManager.ServiceClient client = new ServiceClient("localhost", port);

                ASNScheduler sche = null;

                // Saving is refused until mail settings exist in the config bundle. This is
                // checked before any schedule is read or built.
                if (string.IsNullOrEmpty((string)client.AdMgrInterface.ReadSingleConfigFormConfigBundle("MailConfiguration.xml")))
                {
                    MessageBox.Show("Please configure the SMTP settings.");
                    return false;
                }

                if (string.IsNullOrEmpty(_scheduleId))
                {
                    sche = new ASNScheduler();
                }
                else
                {
                    // An existing schedule is reloaded from the bundle, so its fields that the
                    // form does not set carry over into the saved copy.
                    sche = (ASNScheduler)ObjectSerializer.StringToObject(client.AdMgrInterface.ReadSingleConfigFormConfigBundle(_scheduleId));
                }

                sche.ScheduleName = tbScheduleName.Text;
                sche.ScheInstance = GetTriggerFromUI();

                NWMSchedule taskInfo;
                taskInfo = GetTargetAndGenaralFromUI();
                taskInfo.Scope = _currentScope;
                sche.ScheType = GetTriggerType();
                taskInfo.Info = GetActionFromUI();
                // A schedule with no computer and feature entries is not saved, and the user is
                // told why.
                if (taskInfo.Info.Count <= 0)
                {
                    MessageBox.Show("Please select the computers and features.");
                    return false;
                }

                sche.TargetStr = taskInfo.GetXmlStringFromInstance();
                // A new GUID is generated only when _scheduleId is null; otherwise the id passed
                // in is kept.
                sche.ScheduleId = _scheduleId ?? Guid.NewGuid().ToString();
                sche.LastModified = DateTime.UtcNow.ToString();
                // On edit, CreatedOn keeps the value loaded from the stored schedule; only a new
                // schedule gets the current UTC time. Both timestamps are written with the current
                // culture's DateTime format.
                sche.CreatedOn = string.IsNullOrEmpty(_scheduleId) ? DateTime.UtcNow.ToString() : sche.CreatedOn;
                sche.CreatedBy = MainForm.CurrentUser;

                client.AdMgrInterface.UpdateSingleConfigToConfigBundle(ObjectSerializer.ObjectToString(sche));
                return client.AdMgrInterface.UpdateSingleConfigToConfigBundle(ObjectSerializer.ObjectToString(sche));
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private GeneralLib.SchedulerUtil.ScheduleType GetTriggerType()
        {
            GeneralLib.SchedulerUtil.ScheduleType type;
            if (rbOneTime.Checked)
            {
                // The radio button's Tag must hold a ScheduleType member name or number, or
                // Enum.Parse throws.
                type = (GeneralLib.SchedulerUtil.ScheduleType)Enum.Parse(typeof(GeneralLib.SchedulerUtil.ScheduleType), rbOneTime.Tag.ToString());
            }
            else if (rbWeekly.Checked)
            {
                type = (GeneralLib.SchedulerUtil.ScheduleType)Enum.Parse(typeof(GeneralLib.SchedulerUtil.ScheduleType), rbWeekly.Tag.ToString());
            }
            else if (rbMonthly.Checked)
            {
                type = (GeneralLib.SchedulerUtil.ScheduleType)Enum.Parse(typeof(GeneralLib.SchedulerUtil.ScheduleType), rbMonthly.Tag.ToString());
            }
            else if (rbDaily.Checked)
            {
                type = (GeneralLib.SchedulerUtil.ScheduleType)Enum.Parse(typeof(GeneralLib.SchedulerUtil.ScheduleType), rbDaily.Tag.ToString());
            }
            else
            {
                // With no trigger radio button checked, the type is the enum's zero value.
                type = 0;
            }
            return type;
        }

        /// <summary>
        /// Builds one row per computer/feature set: the computer GUIDs are turned into DNS names
        /// for the current scope, and the feature code into names, each joined with ", ".
        /// </summary>
        private System.Data.DataTable GetManagedComp(ASNScheduler sche)
        {
            NWMSchedule tasksInfo = NWMSchedule.GetInstanceFromXmlStr(sche.TargetStr);

            DataTable tb = new DataTable();
            tb.Columns.Add("Computers");
            tb.Columns.Add("Features");
            tb.Columns.Add("RunAs");


            foreach (NWMScheduleInfo info in tasksInfo.Info)
            {
                tb.Rows.Add(new object[] {
                string.Join(", " ,AdnwNativeManager.GetdnsFromGuids(info.CompGuids, _currentScope, _isCurrentDomain)),
                    string.Join(", ",ConstString.GetFeaturesFromCode(info.FeaturesCode).ToArray()),
                    info.RunAs
            });
            }
            return tb;
        }

        /// <summary>
        /// Returns an empty string when the schedule type matches none of the four known types, or
        /// when the trigger object is not of the type that ScheType names.
        /// </summary>
        private string GetTriggerString(ASNScheduler sche)
        {
            string strTrigger = string.Empty;

            if (sche.ScheType == ScheduleType.OneTime)
            {
                OnceSchedule t;
                t = sche.ScheInstance as OnceSchedule;
                if (null != t)
                {
                    // Hour and minute are printed without zero padding, so 9 and 5 read as "9:5".
                    strTrigger = string.Format("On {0} {1}:{2}", t.Date, t.RunHour, t.RunMinute);
                }
            }
            else if (sche.ScheType == ScheduleType.Weekly)
            {
                WeeklySchedule t;
                t = sche.ScheInstance as WeeklySchedule;
                if (null != t)
                {
                    // Example: Monday and Wednesday, every 2 weeks at 14:30 gives "On Monday,
                    // Wednesday of every 2 week(s) at 14:30", with day names as returned by
                    // GetDaysFromCode.
                    strTrigger = string.Format("On {0} of every {1} week(s) at {2}:{3}", string.Join(", ", ConstString.GetDaysFromCode(t.DaysCode)), t.RunEveryNWeeks, t.RunHour, t.RunMinute);
                }
            }
            else if (sche.ScheType == ScheduleType.Monthly)
            {
                MonthlySchedule t;
                t = sche.ScheInstance as MonthlySchedule;
                if (t.ScheType == MonthlyScheduleType.DaysOfMonth)
                {
                    strTrigger = string.Format("On day {0} of {1} at {2}:{3}",
                        string.Join(", ", t.MonthDates),
                        string.Join(", ", ConstString.GetMonthsFromCode(t.MothsCode).ToArray()),
                        t.RunHour,
                        t.RunMinute);
                }
                else
                {
                    // Example: first and third weeks, Friday, in January and July gives "Every
                    // <weeks> Friday of January, July at 8:0", with the week and month names as
                    // returned by ConstString.
                    strTrigger = string.Format("Every {0} {1} of {2} at {3}:{4}",
                        string.Join(", ", ConstString.GetWeeksFromCode(t.MonthWeeks)),
                        string.Join(", ", ConstString.GetDaysFromCode(t.WeekDaysCode)),
                        string.Join(", ", ConstString.GetMonthsFromCode(t.MothsCode)),
                        t.RunHour,
                        t.RunMinute);
                }
            }
            else if (sche.ScheType == ScheduleType.Daily)
            {
                DailySchedule t;
                t = sche.ScheInstance as DailySchedule;
                if (null != t)
                {
                    strTrigger = string.Format("Every {0} day(s) at {1}:{2}",
                        t.RunEveryNDays,
                        t.RunHour,
                        t.RunMinute);
                }
            }
            else
            {
                strTrigger = string.Empty;
            }
            return strTrigger;
        }

        private System.Data.DataTable GetGridViewData()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Computers");
            tb.Columns.Add("Features");
            tb.Columns.Add("Runas");
            tb.Columns.Add("Password");

            // Cell values are copied as they are; a null cell becomes DBNull in the table.
            for (int i = 0; i < dgvComputers.Rows.Count; i++)
            {
                tb.Rows.Add(new object[] {
                    dgvComputers.Rows[i].Cells["Computers"].Value,
                    dgvComputers.Rows[i].Cells["Features"].Value,
                    dgvComputers.Rows[i].Cells["Runas"].Value,
                    dgvComputers.Rows[i].Cells["Password"].Value
        });
            }
            return tb;
        }

    }
}
