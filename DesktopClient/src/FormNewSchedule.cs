/*
 * Lets a user create or edit a stored schedule in a dialog, then sends it to the local service
 * through the client built from ServiceSettings.xml. The constructor either starts blank on the
 * daily trigger or fetches the schedule by id and fills in the name, trigger, mail fields and
 * computer grid. Save checks the name first. SaveScheduleDetail then reads the trigger, mail
 * fields and grid rows back into a scheduler and a target object, serializes both and hands them
 * to the service. _scheduleId decides between new and edit, and _currentScope and _isCurrentDomain
 * feed the name and GUID conversions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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

        /// <summary>
        /// A client of the local service, whose port comes from the "port" element of
        /// ServiceSettings.xml. A missing file or element throws.
        /// </summary>
        internal static IADManager.ServiceClient GetServiceClient()
        {
            string portFile = Path.Combine(CommonVariables.GetConfigDirectory, "ServiceSettings.xml");
            XElement portSettings = XElement.Load(portFile);
            string port = portSettings.Element("port").Value;
            return new ServiceClient("localhost", port);
        }

        /// <summary>
        /// Returns true only when the service's SaveSchedule does. Every refusal shows a message
        /// and returns false, so btnSave_Click keeps the dialog open. The steps run in this order:
        /// mail settings check, load or create, fill from the UI, refuse an empty computer list,
        /// then stamp the id, times and user.
        /// </summary>
        private bool SaveScheduleDetail()
        {
            try
            {
                // A missing service settings file throws, and the catch below turns that into a
                // false result.
                IADManager.ServiceClient client = GetServiceClient();

                ASNScheduler sche = null;

                // Saving is refused until the service has mail settings. This is checked before
                // any schedule is read or built.
                if (string.IsNullOrEmpty(client.AdMgrInterface.LoadSettings("MailConfiguration.xml")))
                {
                    MessageBox.Show("Please configure the SMTP settings.");
                    return false;
                }

                // On edit the stored schedule is loaded first, so any field this method does not
                // overwrite below carries over into the saved copy.
                if (string.IsNullOrEmpty(_scheduleId))
                {
                    sche = new ASNScheduler();
                }
                else
                {
                    sche = ASNScheduler.GetSchedulerFromString(client.AdMgrInterface.GetSchedule(_scheduleId));
                }

                sche.ScheduleName = tbScheduleName.Text;
                sche.ScheInstance = GetTriggerFromUI();

                NWMSchedule taskInfo;
                taskInfo = GetTargetAndGenaralFromUI();
                taskInfo.Scope = _currentScope;
                // ScheType comes from the checked radio's Tag, while ScheInstance above was built
                // from the same radio states by GetTriggerFromUI.
                sche.ScheType = GetTriggerType();
                taskInfo.Info = GetActionFromUI();
                // There is one entry per grid row, so an empty grid stops the save here, after the
                // trigger and mail fields were already read.
                if (taskInfo.Info.Count <= 0)
                {
                    MessageBox.Show("Please select the computers and features.");
                    return false;
                }

                sche.TargetStr = taskInfo.GetXmlStringFromInstance();
                // A new schedule gets a fresh GUID string as its id, and an edit keeps the id the
                // form was opened with.
                sche.ScheduleId = _scheduleId ?? Guid.NewGuid().ToString();
                sche.LastModified = DateTime.Now;
                // On edit, CreatedOn keeps the value loaded from the stored schedule; only a new
                // schedule gets the current time.
                sche.CreatedOn = string.IsNullOrEmpty(_scheduleId) ? DateTime.Now : sche.CreatedOn;
                sche.CreatedBy = Environment.UserName;

                return client.AdMgrInterface.SaveSchedule(sche.GetStringFromInstance());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, CommonVariables.ApplicationName);
                return false;
            }
        }
        /// <summary>
        /// Maps the checked trigger radio to its ScheduleType by parsing the text of its Tag.
        /// NewRadio set each Tag to a ScheduleType value, so the name round-trips: rbWeekly's Tag
        /// ScheduleType.Weekly gives "Weekly", which parses back to Weekly. With no radio checked,
        /// the result is the enum's zero value.
        /// </summary>
        private GeneralLib.SchedulerUtil.ScheduleType GetTriggerType()
        {
            GeneralLib.SchedulerUtil.ScheduleType type;
            if (rbOneTime.Checked)
            {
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
                type = 0;
            }
            return type;
        }

        /// <summary>
        /// Builds the three display columns for a stored schedule's target. Each info's computer
        /// GUIDs become DNS names joined with ", ", and its features code becomes feature names
        /// joined the same way. The constructor copies these rows into dgvComputers, whose fourth,
        /// hidden Password cell stays empty for them.
        /// </summary>
        private System.Data.DataTable GetManagedComp(ASNScheduler sche)
        {
            NWMSchedule tasksInfo = NWMSchedule.GetInstanceFromXmlStr(sche.TargetStr);

            DataTable table = new DataTable();
            table.Columns.Add("Computers");
            table.Columns.Add("Features");
            table.Columns.Add("RunAs");


            foreach (NWMScheduleInfo info in tasksInfo.Info)
            {
                // The ", " separator used for computers here is the one GetActionFromUI splits on
                // when saving.
                table.Rows.Add(new object[] {
                string.Join(", " ,AdnwNativeManager.GetdnsFromGuids(info.CompGuids, _currentScope, _isCurrentDomain)),
                    string.Join(", ",ConstString.GetFeaturesFromCode(info.FeaturesCode).ToArray()),
                    info.RunAs
            });
            }
            return table;
        }

        /// <summary>
        /// Renders a schedule's trigger as text, choosing the format by ScheType and casting
        /// ScheInstance to the matching class. The Once, Weekly and Daily cases give an empty
        /// string when the cast yields null, and an unknown type also gives an empty string. Hours
        /// and minutes print as plain numbers, so a daily trigger every 2 days at hour 9, minute 30
        /// reads "Every 2 day(s) at 9:30".
        /// </summary>
        private string GetTriggerString(ASNScheduler sche)
        {
            string strTrigger = string.Empty;

            if (sche.ScheType == ScheduleType.Once)
            {
                OnceSchedule t;
                t = sche.ScheInstance as OnceSchedule;
                if (null != t)
                {
                    strTrigger = string.Format("On {0} {1}:{2}", t.Date, t.RunHour, t.RunMinute);
                }
            }
            else if (sche.ScheType == ScheduleType.Weekly)
            {
                WeeklySchedule t;
                t = sche.ScheInstance as WeeklySchedule;
                if (null != t)
                {
                    strTrigger = string.Format("On {0} of every {1} week(s) at {2}:{3}", string.Join(", ", ConstString.GetDaysFromCode(t.DaysCode)), t.RunEveryNWeeks, t.RunHour, t.RunMinute);
                }
            }
            else if (sche.ScheType == ScheduleType.Monthly)
            {
                MonthlySchedule t;
                t = sche.ScheInstance as MonthlySchedule;
                // ByNumber lists the chosen dates of the month; any other monthly type lists week
                // positions and weekdays instead.
                if (t.ScheType == MonthlyScheduleType.ByNumber)
                {
                    strTrigger = string.Format("On day {0} of {1} at {2}:{3}",
                        string.Join(", ", t.MonthDates),
                        string.Join(", ", ConstString.GetMonthsFromCode(t.MothsCode).ToArray()),
                        t.RunHour,
                        t.RunMinute);
                }
                else
                {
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

        /// <summary>
        /// Copies every grid row, the hidden Password cell included, into a table that uses the
        /// grid's column names. Because AllowUserToAddRows is false, Rows.Count includes no blank
        /// new-row entry that would need skipping.
        /// </summary>
        private System.Data.DataTable GetGridViewData()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Computers");
            table.Columns.Add("Features");
            table.Columns.Add("Runas");
            table.Columns.Add("Password");

            for (int i = 0; i < dgvComputers.Rows.Count; i++)
            {
                table.Rows.Add(new object[] {
                    dgvComputers.Rows[i].Cells["Computers"].Value,
                    dgvComputers.Rows[i].Cells["Features"].Value,
                    dgvComputers.Rows[i].Cells["Runas"].Value,
                    dgvComputers.Rows[i].Cells["Password"].Value
        });
            }
            return table;
        }

        #region Form

        /// <summary>
        /// Null or empty for a new schedule; otherwise the id being edited, which
        /// SaveScheduleDetail reuses when saving.
        /// </summary>
        private string _scheduleId;
        /// <summary>
        /// Scope passed to the GUID and distinguished-name lookups and to the add-computer dialog.
        /// </summary>
        private string _currentScope;
        private bool _isCurrentDomain;

        private TextBox tbScheduleName;
        private RadioButton rbOneTime;
        private RadioButton rbDaily;
        private RadioButton rbWeekly;
        private RadioButton rbMonthly;
        private DateTimePicker dtpRunOn;
        private DateTimePicker dtpStartOn;
        private DateTimePicker dtpEndOn;
        private Panel pnlTriggerContent;
        private Panel pnlOneTime;
        private DateTimePicker dtpOnetime;
        private Panel pnlDaily;
        private NumericUpDown nudRecurDaysfrDay;
        private Panel pnlWeekly;
        private NumericUpDown nudRecurdaysfrWeekly;
        private CheckedListBox chklstbxWeekly;
        private Panel pnlMonthly;
        private TextBox tbMonthMonthly;
        private CheckedListBox chklstbxMonthly;
        private RadioButton rdobDay;
        private TextBox tbDayMonthly;
        private CheckedListBox chklstbxMonthDays;
        private RadioButton rdobtnOn;
        private TextBox tbOnEnumMonthly;
        private CheckedListBox chklstbxMonthlyWeeks;
        private TextBox tbOnWeekDaysMonthly;
        private CheckedListBox chklstbxWeekDayOn;
        private DataGridView dgvComputers;
        private Button btnAddComputer;
        private Button btnRemoveComputer;
        private TextBox tbEmailId;
        private Button btnAddEmail;
        private Button btnRemoveEmail;
        private ListBox lstbxEmailId;
        private TextBox tbSubject;
        private TextBox tbContent;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// A new schedule of the scope when scheduleId is null, otherwise the service's schedule
        /// of that id, to edit.
        /// </summary>
        public FormNewSchedule(string scheduleId, string currentScope, bool isCurrentDomain)
        {
            InitializeComponent();
            _scheduleId = scheduleId;
            _currentScope = currentScope;
            _isCurrentDomain = isCurrentDomain;
            // Checking Daily before the early return fires rbTrigger_CheckedChanged, so a new
            // schedule opens on the daily panel; for an edit, SetValueToTriggerUI runs afterwards
            // with the loaded trigger.
            rbDaily.Checked = true;
            if (string.IsNullOrEmpty(scheduleId))
                return;
            IADManager.ServiceClient client = GetServiceClient();
            ASNScheduler sche = ASNScheduler.GetSchedulerFromString(client.AdMgrInterface.GetSchedule(scheduleId));
            // The client is cleaned as soon as the schedule text is fetched; everything after this
            // works on the parsed copy.
            client.Clean();
            tbScheduleName.Text = sche.ScheduleName;
            SetValueToTriggerUI(sche);
            NWMSchedule target = NWMSchedule.GetInstanceFromXmlStr(sche.TargetStr);
            tbSubject.Text = target.MailSubject;
            tbContent.Text = target.MailContent;
            // Blank addresses in the stored list are skipped.
            foreach (string mailId in target.TargetMailIds.Where(x => x.Length > 0))
                lstbxEmailId.Items.Add(mailId);
            foreach (DataRow row in GetManagedComp(sche).Rows)
                dgvComputers.Rows.Add(row.ItemArray);
        }

        /// <summary>
        /// All triggers share the run time from dtpRunOn, and the recurring ones also share a
        /// start-to-end window. Start is the start date at midnight, and end is the last second of
        /// the end date, so picking any end day gives that day at 23:59:59. The checks run One
        /// time, Weekly, Monthly, and a Daily trigger is built whenever none of those is checked.
        /// </summary>
        private ScheduleBase GetTriggerFromUI()
        {
            int hour = dtpRunOn.Value.Hour;
            int minute = dtpRunOn.Value.Minute;
            DateTime start = dtpStartOn.Value.Date;
            DateTime end = dtpEndOn.Value.Date.AddDays(1).AddSeconds(-1);
            if (rbOneTime.Checked)
                return new OnceSchedule(dtpOnetime.Value.Date, hour, minute);
            if (rbWeekly.Checked)
                return new WeeklySchedule((int)nudRecurdaysfrWeekly.Value, ConstString.GetDaysCodeFromDays(GetSelectedWeekDays()), hour, minute, start, end);
            if (rbMonthly.Checked)
            {
                // The months text is the ", "-joined summary that chklst_ItemCheck writes, split
                // here at each comma.
                int months = ConstString.GetMonthsCodeFromMonths(tbMonthMonthly.Text.Split(',').ToList());
                // rdobDay and rdobtnOn share pnlMonthly, so only one can be checked. "On days"
                // takes the date list; otherwise week positions plus weekdays are used.
                if (rdobDay.Checked)
                    return new MonthlySchedule(months, GetSelectedDates(tbDayMonthly.Text), hour, minute, start, end);
                return new MonthlySchedule(months, GetMonthWeeksCode(tbOnEnumMonthly.Text), ConstString.GetDaysCodeFromDays(tbOnWeekDaysMonthly.Text.Split(',').ToList()), hour, minute, start, end);
            }
            return new DailySchedule((int)nudRecurDaysfrDay.Value, hour, minute, start, end);
        }

        /// <summary>
        /// Fills only the name and mail fields; SaveScheduleDetail adds Scope and Info afterwards.
        /// </summary>
        private NWMSchedule GetTargetAndGenaralFromUI()
        {
            NWMSchedule target = new NWMSchedule();
            target.ScheduleName = tbScheduleName.Text;
            target.MailSubject = tbSubject.Text;
            target.MailContent = tbContent.Text;
            target.TargetMailIds = GetEmailIdList();
            return target;
        }

        /// <summary>
        /// One entry per grid row: the computers (distinguished names) as their object GUIDs, the
        /// features as their code, and the account the reports run as.
        /// </summary>
        private List<NWMScheduleInfo> GetActionFromUI()
        {
            List<NWMScheduleInfo> infos = new List<NWMScheduleInfo>();
            foreach (DataRow row in GetGridViewData().Rows)
            {
                NWMScheduleInfo info = new NWMScheduleInfo();
                // Splits on ", ", the separator GetManagedComp joins with, and drops empty parts,
                // so a blank cell adds no GUIDs.
                foreach (string dn in Convert.ToString(row["Computers"]).Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
                    info.CompGuids.Add(AdnwNativeManager.GetGuidFromDistName(dn, _currentScope));
                info.FeaturesCode = ConstString.GetFeaturesCodeFromFeatures(Convert.ToString(row["Features"]).Split(',').ToList());
                info.RunAs = Convert.ToString(row["Runas"]);
                // Reads the hidden Password column; Convert.ToString turns an empty cell into an
                // empty string.
                info.Password = Convert.ToString(row["Password"]);
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>
        /// CheckedChanged fires both for the radio being cleared and for the one being checked. The
        /// handler reads the current states, so both calls show the same panel, and Daily also
        /// covers the case where none is checked.
        /// </summary>
        private void rbTrigger_CheckedChanged(object sender, EventArgs e)
        {
            if (rbOneTime.Checked)
                ShowControlInTrigger(pnlOneTime);
            else if (rbWeekly.Checked)
                ShowControlInTrigger(pnlWeekly);
            else if (rbMonthly.Checked)
                ShowControlInTrigger(pnlMonthly);
            else
                ShowControlInTrigger(pnlDaily);
        }

        /// <summary>
        /// Each checked list writes its checked items, joined with ", ", into the text box in its
        /// Tag, which the trigger is read from.
        /// </summary>
        private void chklst_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the item's state changes, so the clicked index uses
            // e.NewValue while the other items use GetItemChecked. With day 5 checked in the
            // month-days list, checking 12 writes "5, 12", and unchecking 5 afterwards writes
            // "12".
            CheckedListBox list = (CheckedListBox)sender;
            List<string> items = new List<string>();
            for (int i = 0; i < list.Items.Count; i++)
                if (i == e.Index ? e.NewValue == CheckState.Checked : list.GetItemChecked(i))
                    items.Add(list.Items[i].ToString());
            ((TextBox)list.Tag).Text = string.Join(", ", items.ToArray());
        }

        private void btnAddComputer_Click(object sender, EventArgs e)
        {
            // Opens the add-computer dialog for the current scope; its rows are appended only when
            // it closes with OK.
            FormAddNewComputerfrSchedule frm = new FormAddNewComputerfrSchedule(null, _currentScope, _isCurrentDomain);
            if (DialogResult.OK != FormBase.ShowChildDialog(this, frm))
                return;
            foreach (DataRow row in frm.GetUIData().Rows)
                dgvComputers.Rows.Add(row.ItemArray);
        }

        private void btnRemoveComputer_Click(object sender, EventArgs e)
        {
            // Full-row selection makes SelectedRows the rows the user highlighted.
            foreach (DataGridViewRow row in dgvComputers.SelectedRows)
                dgvComputers.Rows.Remove(row);
        }

        private void btnAddEmail_Click(object sender, EventArgs e)
        {
            // Input is trimmed; blank input is ignored and the box keeps its text.
            if (tbEmailId.Text.Trim().Length == 0)
                return;
            lstbxEmailId.Items.Add(tbEmailId.Text.Trim());
            tbEmailId.Text = string.Empty;
        }

        private void btnRemoveEmail_Click(object sender, EventArgs e)
        {
            lstbxEmailId.Items.Remove(lstbxEmailId.SelectedItem);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The name is checked here, before SaveScheduleDetail contacts the service. Setting
            // DialogResult to OK closes the modal dialog, and this happens only after a successful
            // save.
            if (tbScheduleName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the schedule name.", CommonVariables.ApplicationName);
                return;
            }
            if (SaveScheduleDetail())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The y offset of 3 lines the label text up with a 20-pixel control placed at the same y.
        /// </summary>
        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y + 3);
            label.Text = text;
            return label;
        }

        private static T NewControl<T>(int x, int y, int width, int height) where T : Control, new()
        {
            T control = new T();
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, height);
            return control;
        }

        /// <summary>
        /// Links the list to its summary text box through Tag for chklst_ItemCheck. The box is
        /// read-only, so its text changes only through checks.
        /// </summary>
        private CheckedListBox NewCheckedList(TextBox summary, System.Collections.IEnumerable items, int x, int y, int width)
        {
            CheckedListBox list = NewControl<CheckedListBox>(x, y, width, 100);
            list.CheckOnClick = true;
            foreach (object item in items)
                list.Items.Add(item);
            list.Tag = summary;
            list.ItemCheck += new ItemCheckEventHandler(chklst_ItemCheck);
            summary.ReadOnly = true;
            return list;
        }

        /// <summary>
        /// Tag holds the ScheduleType that GetTriggerType parses, and each radio gets the
        /// panel-switching handler.
        /// </summary>
        private RadioButton NewRadio(string text, object tag, int x, int y)
        {
            RadioButton radio = NewControl<RadioButton>(x, y, 90, 22);
            radio.Text = text;
            radio.Tag = tag;
            radio.CheckedChanged += new EventHandler(rbTrigger_CheckedChanged);
            return radio;
        }

        /// <summary>
        /// Builds every control in code at fixed pixel positions. The weekly day list is made with
        /// NewControl rather than NewCheckedList, so it has no summary text box and no ItemCheck
        /// handler. The end date defaults to one year from today, and the monthly panel defaults to
        /// "On days". The grid is read-only with no new-row line, so rows come only from the add
        /// dialog or a loaded schedule, and its Password column is hidden. Cancel is both the
        /// form's CancelButton and a DialogResult.Cancel button, so Esc or a click closes without
        /// saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbScheduleName = NewControl<TextBox>(110, 12, 300, 20);
            this.rbOneTime = NewRadio("One time", ScheduleType.Once, 110, 38);
            this.rbDaily = NewRadio("Daily", ScheduleType.Daily, 200, 38);
            this.rbWeekly = NewRadio("Weekly", ScheduleType.Weekly, 290, 38);
            this.rbMonthly = NewRadio("Monthly", ScheduleType.Monthly, 380, 38);
            this.dtpRunOn = NewControl<DateTimePicker>(110, 64, 90, 20);
            this.dtpRunOn.Format = DateTimePickerFormat.Time;
            this.dtpRunOn.ShowUpDown = true;
            this.dtpStartOn = NewControl<DateTimePicker>(260, 64, 120, 20);
            this.dtpStartOn.Format = DateTimePickerFormat.Short;
            this.dtpEndOn = NewControl<DateTimePicker>(430, 64, 120, 20);
            this.dtpEndOn.Format = DateTimePickerFormat.Short;
            this.dtpEndOn.Value = DateTime.Today.AddYears(1);
            this.pnlTriggerContent = NewControl<Panel>(110, 92, 500, 150);
            // The trigger panels, one shown at a time in pnlTriggerContent.
            this.pnlOneTime = new Panel();
            this.dtpOnetime = NewControl<DateTimePicker>(60, 0, 120, 20);
            this.dtpOnetime.Format = DateTimePickerFormat.Short;
            this.pnlOneTime.Controls.AddRange(new Control[] { NewLabel("On", 0, 0), this.dtpOnetime });
            this.pnlDaily = new Panel();
            this.nudRecurDaysfrDay = NewControl<NumericUpDown>(60, 0, 60, 20);
            this.nudRecurDaysfrDay.Minimum = 1;
            this.pnlDaily.Controls.AddRange(new Control[] { NewLabel("Every", 0, 0), this.nudRecurDaysfrDay, NewLabel("day(s)", 126, 0) });
            this.pnlWeekly = new Panel();
            this.nudRecurdaysfrWeekly = NewControl<NumericUpDown>(60, 0, 60, 20);
            this.nudRecurdaysfrWeekly.Minimum = 1;
            this.chklstbxWeekly = NewControl<CheckedListBox>(200, 0, 120, 100);
            this.chklstbxWeekly.CheckOnClick = true;
            foreach (WeekDay day in Enum.GetValues(typeof(WeekDay)))
                this.chklstbxWeekly.Items.Add(day);
            this.pnlWeekly.Controls.AddRange(new Control[] { NewLabel("Every", 0, 0), this.nudRecurdaysfrWeekly, NewLabel("week(s) on", 126, 0), this.chklstbxWeekly });
            this.pnlMonthly = new Panel();
            this.tbMonthMonthly = NewControl<TextBox>(0, 22, 120, 20);
            this.chklstbxMonthly = NewCheckedList(this.tbMonthMonthly, Enum.GetValues(typeof(MonthsOfYear)), 0, 46, 120);
            this.rdobDay = NewControl<RadioButton>(130, 0, 120, 20);
            this.rdobDay.Text = "On days";
            this.rdobDay.Checked = true;
            this.tbDayMonthly = NewControl<TextBox>(130, 22, 120, 20);
            this.chklstbxMonthDays = NewCheckedList(this.tbDayMonthly, Enumerable.Range(1, 31), 130, 46, 120);
            this.rdobtnOn = NewControl<RadioButton>(260, 0, 120, 20);
            this.rdobtnOn.Text = "On the";
            this.tbOnEnumMonthly = NewControl<TextBox>(260, 22, 110, 20);
            this.chklstbxMonthlyWeeks = NewCheckedList(this.tbOnEnumMonthly, Enum.GetValues(typeof(MonthlyWeeks)), 260, 46, 110);
            this.tbOnWeekDaysMonthly = NewControl<TextBox>(376, 22, 120, 20);
            this.chklstbxWeekDayOn = NewCheckedList(this.tbOnWeekDaysMonthly, Enum.GetValues(typeof(WeekDay)), 376, 46, 120);
            this.pnlMonthly.Controls.AddRange(new Control[] { NewLabel("Months", 0, 0), this.tbMonthMonthly, this.chklstbxMonthly,
                this.rdobDay, this.tbDayMonthly, this.chklstbxMonthDays, this.rdobtnOn, this.tbOnEnumMonthly, this.chklstbxMonthlyWeeks,
                this.tbOnWeekDaysMonthly, this.chklstbxWeekDayOn });
            this.dgvComputers = NewControl<DataGridView>(110, 250, 500, 110);
            this.dgvComputers.AllowUserToAddRows = false;
            this.dgvComputers.ReadOnly = true;
            this.dgvComputers.RowHeadersVisible = false;
            this.dgvComputers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvComputers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvComputers.Columns.Add("Computers", "Computers");
            this.dgvComputers.Columns.Add("Features", "Features");
            this.dgvComputers.Columns.Add("Runas", "Run as");
            this.dgvComputers.Columns.Add("Password", "Password");
            this.dgvComputers.Columns["Password"].Visible = false;
            this.btnAddComputer = NewControl<Button>(110, 364, 90, 24);
            this.btnAddComputer.Text = "Add...";
            this.btnAddComputer.Click += new EventHandler(this.btnAddComputer_Click);
            this.btnRemoveComputer = NewControl<Button>(206, 364, 90, 24);
            this.btnRemoveComputer.Text = "Remove";
            this.btnRemoveComputer.Click += new EventHandler(this.btnRemoveComputer_Click);
            this.tbEmailId = NewControl<TextBox>(110, 396, 200, 20);
            this.btnAddEmail = NewControl<Button>(316, 394, 70, 24);
            this.btnAddEmail.Text = "Add";
            this.btnAddEmail.Click += new EventHandler(this.btnAddEmail_Click);
            this.btnRemoveEmail = NewControl<Button>(392, 394, 70, 24);
            this.btnRemoveEmail.Text = "Remove";
            this.btnRemoveEmail.Click += new EventHandler(this.btnRemoveEmail_Click);
            this.lstbxEmailId = NewControl<ListBox>(110, 422, 352, 50);
            this.tbSubject = NewControl<TextBox>(110, 478, 500, 20);
            this.tbContent = NewControl<TextBox>(110, 504, 500, 40);
            this.tbContent.Multiline = true;
            this.btnSave = NewControl<Button>(440, 552, 80, 26);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel = NewControl<Button>(530, 552, 80, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            // 
            // FormNewSchedule
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(624, 590);
            this.Controls.AddRange(new Control[] {
                NewLabel("Name", 12, 12), this.tbScheduleName, NewLabel("Runs", 12, 38), this.rbOneTime, this.rbDaily, this.rbWeekly, this.rbMonthly,
                NewLabel("At", 12, 64), this.dtpRunOn, NewLabel("From", 220, 64), this.dtpStartOn, NewLabel("to", 400, 64), this.dtpEndOn,
                this.pnlTriggerContent, NewLabel("Computers", 12, 250), this.dgvComputers, this.btnAddComputer, this.btnRemoveComputer,
                NewLabel("Mail to", 12, 396), this.tbEmailId, this.btnAddEmail, this.btnRemoveEmail, this.lstbxEmailId,
                NewLabel("Subject", 12, 478), this.tbSubject, NewLabel("Content", 12, 504), this.tbContent, this.btnSave, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormNewSchedule";
            this.Text = "Schedule";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
