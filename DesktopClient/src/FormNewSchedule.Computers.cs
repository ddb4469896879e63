/*
 * Handles the computer list and the start button of the new-schedule dialog. Adding or editing a
 * computer opens a child dialog and reads back a NewScheduleInfo. It checks each computer name and
 * tests the credentials by opening a network connection to the first computer. It then writes five
 * columns into desComputersTable and keeps the NewScheduleInfo on the grid row's Tag. Start runs
 * CheckConditionsAreValid, compares dateTimePicker1 with every schedule already in ds.Tables[0],
 * and closes the form with OK only if nothing clashes and the user confirms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Security.Principal;
using CommonLib;
using GeneralLib;
using ASNExport;
using SELNELIAUtil;
using GeneralLibShared;

namespace DesktopClient
{
    public partial class FormNewSchedule : FormBase
    {
        #region EventHandler

        private void btnAddNewComputer_Click(object sender, EventArgs e)
        {
            FormAddNewComputerfrSchedule frm = new FormAddNewComputerfrSchedule();
            if (FormBase.ShowChildDialog(this, frm) == DialogResult.OK)
            {
                NewScheduleInfo newScheInfo = frm.GetFromUI();
                if (CheckComputersAreValidAndPasswordCorrect(newScheInfo))
                {
                    // The description goes in the first column, the parse string in both the
                    // second and third, then the user name and password; the Tag step after this
                    // takes the grid's last row, so it relies on the grid showing this table with
                    // the new row at the end.
                    DataRow row = this.desComputersTable.Rows.Add(
                        newScheInfo.ToDescriptionStr(),
                        newScheInfo.ToParseStr(),
                        newScheInfo.ToParseStr(),
                        string.Format("{0}", newScheInfo.UserName),
                        newScheInfo.Password);
                    this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].Tag = newScheInfo;
                    // Called with null arguments just to refresh whatever depends on the current
                    // computer list.
                    this.cmbComputers_SelectedIndexChanged(null, null);
                }
            }
        }
        private void btnEditComputer_Click(object sender, EventArgs e)
        {
            // With no current cell there is no row to edit, so the method does nothing.
            if (this.dataGridView1.CurrentCell == null)
            {
                return;
            }
            int rowIndex = this.dataGridView1.CurrentCell.RowIndex;
            // The same row index addresses both the grid row and the table row, so the grid and
            // desComputersTable must stay in the same order.
            FormAddNewComputerfrSchedule frm = new FormAddNewComputerfrSchedule(this.dataGridView1.Rows[rowIndex].Tag as NewScheduleInfo);
            if (FormBase.ShowChildDialog(this, frm) == DialogResult.OK)
            {
                NewScheduleInfo newScheInfo = frm.GetFromUI();
                if (CheckComputersAreValidAndPasswordCorrect(newScheInfo))
                {
                    DataRow row = this.desComputersTable.Rows[rowIndex];
                    // Overwrites the same five columns, in the same way that adding a computer
                    // fills them.
                    row["备注"] = newScheInfo.ToDescriptionStr();
                    row["名称"] =newScheInfo.ToParseStr();
                    row["电脑1"] = newScheInfo.ToParseStr();
                    row["登录名"] = string.Format("{0}", newScheInfo.UserName);
                    row["密码"] = newScheInfo.Password;
                    this.dataGridView1.Rows[rowIndex].Tag = newScheInfo;
                    this.cmbComputers_SelectedIndexChanged(null, null);
                }
            }
        }
        private void btnRemoveComputer_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.CurrentCell != null)
            {
                int rowIndex = this.dataGridView1.CurrentCell.RowIndex;
                if (FormMain.ShowYesNoMsg("删除电脑，请确认操作！") == DialogResult.Yes)
                {
                    // Removes the table row at the grid's current index only after the yes/no
                    // prompt returns Yes.
                    this.desComputersTable.Rows.RemoveAt(rowIndex);
                }
            }
        }
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // One handler serves every radio button, so both panels are recalculated on each
            // change.
            this.gbWhenUpdateStarts.Enabled = this.radStartAtSepcificTime.Checked;
            this.panelSchedTransfer.Enabled = this.radTransferAtOneTime.Checked;
        }
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (this.CheckConditionsAreValid())
            {
                #region CheckIfTwoSchedulesAreAtSameTime
                // Starts true and becomes false once any existing row clashes; the loop still
                // visits every row.
                bool flag = true;
                DataTable dt = this.ds.Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    DateTime dt1 = DateTime.Parse(row["Time"].ToString());
                    DateTime dt2 = this.dateTimePicker1.Value;
                    // The clash rule comes from the existing row's category, not from this form's
                    // schedType.
                    ScheduleTransferType stt = ScheduleTargetGeneration.GetScheTransferType(row["category"].ToString());
                    switch (stt)
                    {
                        case ScheduleTransferType.OneTime:
                            // OneTime needs the full DateTime to match exactly, so times one
                            // second apart do not clash.
                            if (dt1 == dt2)
                            {
                                flag = false;
                                // This break leaves only the switch, not the for loop.
                                break;
                            }
                            break;
                        case ScheduleTransferType.Daily:
                            // A daily schedule at 08:30 clashes with a new pick of 08:30 on any
                            // date.
                            if ((dt1.Minute == dt2.Minute && dt1.Hour == dt2.Hour))
                            {
                                flag = false;
                            }
                            break;
                        case ScheduleTransferType.Weekly:
                            // Also needs the same weekday, for example two Mondays at 21:00.
                            if ((dt1.Minute == dt2.Minute && dt1.Hour == dt2.Hour &&
                                dt1.DayOfWeek == dt2.DayOfWeek))
                            {
                                flag = false;
                            }
                            break;
                        case ScheduleTransferType.Monthly:
                            // Also needs the same day of month, for example the 15th at 22:00 in
                            // any month.
                            if ((dt1.Minute == dt2.Minute && dt1.Hour == dt2.Hour && dt1.Day == dt2.Day))
                            {
                                flag = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
                if (flag)
                {
                    // Stays empty for a small selection, so the prompt then only asks whether to
                    // continue; "a,b,…,k" splits into 11 parts and gets the warning about many
                    // computers.
                    string strMsg = string.Empty;
                    if (this.cmbComputers.Text == NWMSchedule.SchedUpdateName)
                    {
                        strMsg += "您现在更新全部电脑，将花费较长时间(约45-60分钟)，全部电脑无法使用！\r\n";
                    }
                    else if (this.cmbComputers.Text.Split(',').Length > 10)
                    {
                        strMsg += "您现在更新大量电脑，将花费较长时间(约30-45分钟)，电脑将会重启多次，您的工作将会暂时中断。\r\n";
                    }
                    if (FormMain.ShowYesNoMsg(strMsg + "\r\n是否继续？") == DialogResult.Yes)
                    {
                        // Setting DialogResult closes the modal form and returns OK to the caller.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    FormMain.ShowErrMsg("已经有同类型计划！！");
                }
                #endregion
            }
        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.cmbComputers_SelectedIndexChanged(null, null);
        }
        #endregion

        #region Tools
        private bool CheckComputersAreValidAndPasswordCorrect(NewScheduleInfo newScheInfo)
        {
            #region CheckComputersAreValid
            // Names are split on commas without trimming, and the first invalid one stops the
            // check with a warning.
            IList computers = newScheInfo.Computers.Split(',');
            string normalName = null;
            foreach (string computerStr in computers)
            {
                if (!ComputerNameTools.CheckComputerNameRuleIsCorrect(computerStr, ref normalName))
                {
                    FormMain.ShowWarningMsg(string.Format("无效电脑名称：{0}！",computerStr));
                    return false;
                }
            }
            #endregion
            #region CheckPassword
            string userName = newScheInfo.UserName;
            string domainName = null;
            // Splits "lab\admin" into domain "lab" and user "admin"; a leading backslash gives
            // index 0, so no domain is taken from it.
            if (userName.IndexOf("\\")>0)
            {
                domainName = userName.Substring(0,userName.IndexOf("\\"));
                userName = userName.Substring(userName.IndexOf("\\") + 1);
            }
            // Only the first computer in the list is used to test the credentials, and the using
            // block disposes the connection on either result.
            using (ASNCopyNetworkConnection conn = new ASNCopyNetworkConnection(newScheInfo.Computers.Split(',')[0],
                userName, newScheInfo.Password, domainName))
            {
                if (!conn.HasError)
                {
                    return true;
                }
                else
                {
                    FormMain.ShowWarningMsg("管理员用户名或密码错误！");
                    return false;
                }
            }
            #endregion
        }

        private bool CheckConditionsAreValid()
        {
            // Rejects an empty or whitespace-only selection before any other check.
            if (this.cmbComputers.Text.Trim() == string.Empty)
            {
                FormMain.ShowErrMsg("电脑名称不应该为空，您应该添加至少一台电脑！");
                return false;
            }
            // The full-update selection skips the grid and list checks.
            if (this.cmbComputers.Text != NWMSchedule.SchedUpdateName)
            {
                if (this.dataGridView1.RowCount == 0)
                {
                    FormMain.ShowErrMsg("请先添加至少一台电脑信息！");
                    return false;
                }
                if (this.lstComputers.Items.Count == 0)
                {
                    FormMain.ShowErrMsg("请至少选择一台电脑信息！");
                    return false;
                }
            }
            switch (this.schedType)
            {
                case ScheduleTransferType.OneTime:
                    DateTime dt = this.dateTimePicker1.Value;
                    // A one-time start earlier than now plus the global interval asks for
                    // confirmation instead of failing outright.
                    if (dt < DateTime.Now.AddMinutes(CommonVariables.globalIntervalMinutesOfTwoSchedulesFromNow))
                    {
                        if (FormMain.ShowYesNoMsg("您设定的更新时间与现在时间过于接近，\r\n" +
                            "可能会更新完成后马上定时关机，请遵照管理员通知，有备无患。\r\n是否继续？") == DialogResult.Yes)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                case ScheduleTransferType.Immediate:
                    return true;
                case ScheduleTransferType.Daily:
                    // Compares only dates: with an interval under a day, a date of yesterday gives
                    // 00:0x yesterday, which is earlier than midnight today, so the prompt
                    // appears; any time today passes without a prompt.
                    if (this.dateTimePicker1.Value.Date.AddMinutes(CommonVariables.globalIntervalMinutesOfTwoSchedulesFromNow)
                        < DateTime.Now.Date)
                    {
                        if (FormMain.ShowYesNoMsg("您设定的时间在当前时间之前，\r\n将从明天开始更新，请遵照管理员通知，有备无患。\r\n是否继续？") == DialogResult.Yes)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    return true;
                // Weekly and Monthly need no timing check here.
                case ScheduleTransferType.Weekly:
                    return true;
                case ScheduleTransferType.Monthly:
                    return true;
                default:
                    break;
            }
            // Reached only for a schedType the switch does not handle, which counts as invalid.
            return false;
        }
        #endregion
    }
}
