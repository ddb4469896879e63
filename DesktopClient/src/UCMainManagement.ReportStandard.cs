/*
 * Runs the standard report for this management control. getParameter checks the search keyword,
 * reads the scope from the selected tree node and the target class type, then queues
 * GetReportStandard on a thread pool thread. GetReportStandard opens a progress form, builds the
 * grid columns through SetReportHeader, appends the pending row and registers the page position,
 * then rebinds the item and page combo boxes and shows the elapsed time. The report work runs off
 * the UI thread, so control access goes through Invoke, and the formProgress, exitFlag and
 * pageSize fields are shared with the rest of the partial class.
 */
#define trace
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using System.Threading;
using System.Diagnostics;
using CommonLib.DBUtil;
using System.DirectoryServices;
using ASNExportLib;
using GeneralLib.Export;
using GeneralLib.Action;
using ActionManagement;
using IADManager;
using SELNELIAUtil;
using SystemManagement;

namespace DesktopClient
{
    /// <summary>
    /// 관리자 유저컨트롤 클래스
    /// 
    /// 검색결과 > 속성 > 대상 > 이동/정책관리/작업관리/등록/해제/로그분석
    /// </summary>
    public partial class UCMainManagement : UserControl
    {

        #region 리포트
        /* 리포트
         * 파라메타 생성 : getParameter()
         * 리포트 조회 : setDGVReportStandard()
         */

        /// <summary>
        /// 리포트 조회 파라메타 획득
        /// </summary>
        private void getParameter(object sender, EventArgs e)
        {
            // The keyword is captured here, on the calling thread, so the queued work uses this
            // value even if the text box changes later.
            string keyword = tbSearch.Text;
            if (keyword.Length == 0)
            {
                // An empty keyword stops the request before any thread, progress form or grid
                // change is made.
                MessageBox.Show(Properties.Resources.Check_Please_Search);
                return;
            }

            string scope = string.Empty;

            // Invoke runs the delegate synchronously, so scope is already filled when the next
            // lines run; a null SelectedNode would throw here.
            this.Invoke(new EventHandler(delegate
            {
                // 선택된 노드의 조회 범위 획득
                scope = tvScope.SelectedNode.Text;
            }));

            // 대상 객체 클래스 타입 : 인자
            ClassTypeEnum objClassType = ClassTypeEnum.None;
            // Both arguments null marks a direct call, which takes the class from cbClass;
            // otherwise the sender must be a TextBox whose Tag holds a ClassTypeEnum name, or
            // Enum.Parse throws.
            if (sender == null && e == null)
            {
                objClassType = (ClassTypeEnum)Enum.Parse(typeof(ClassTypeEnum), cbClass.SelectedItem.ToString());
            }
            else
            {
                objClassType = (ClassTypeEnum)Enum.Parse(typeof(ClassTypeEnum), (sender as TextBox).Tag.ToString());
            }

            // Everything from here on runs on a pool thread, which is why GetReportStandard wraps
            // each control access in Invoke.
            ThreadPool.QueueUserWorkItem(delegate (object v)
            {

                // 리포트 페이지 리셋
                ItemIndexPosition indexPosition = new ItemIndexPosition();
                lblResult.Invoke((MethodInvoker)delegate
                {
                    // Builds the page position from the three combo boxes; each must have a
                    // selected item, or ToString on null throws inside the Invoke.
                    indexPosition = ItemIndexPositionManagement.GetCurrentUISettings
                        (
                            cbJson.SelectedItem.ToString(),
                            cbItemIndex.SelectedItem.ToString(),
                            cbPage.SelectedItem.ToString()
                        );
                });

                // Reset runs before the query, so the labels are cleared before new results are
                // written to them.
                Reset(lblResult, lblLast);
                GetReportStandard(indexPosition, scope, keyword, objClassType);

            });

        } // end of getParameter


        /// <summary>
        /// UI 표준 리포트 조회 유틸성 메서드
        /// - 화면의 쿼리 조건을 기반으로 DataGridView에 리포트 결과를 보여줌.
        /// </summary>
        /// <param name="indexPosition">페이지 위치 정보</param>
        /// <param name="scope">조회 범위</param>
        /// <param name="keyword">키워드</param>
        /// <param name="objClassType">대상 객체 유형</param>
        public void GetReportStandard(ItemIndexPosition indexPosition, string scope, string keyword, ClassTypeEnum objClassType)
        {
            // Times the whole report, UI updates included; the total is shown in lblLast at the
            // end.
            Stopwatch watch = Stopwatch.StartNew();
            var vals = new List<object>();
            string progressText = string.Empty;

            int resultCount = 0;
            long rowCounter = 0;


            /* 객체 이유형에 따른 리포트 조회 준비 설정 */
            switch (objClassType)
            {
                // Only the five listed types get a progress message; any other value leaves
                // progressText empty.
                case ClassTypeEnum.Group:
                    progressText = Properties.Resources.Search_Group;
                    break;
                case ClassTypeEnum.Policy:
                    progressText = Properties.Resources.Search_Policy;
                    break;
                case ClassTypeEnum.User:
                    progressText = Properties.Resources.Search_User;
                    break;
                case ClassTypeEnum.PC:
                    progressText = Properties.Resources.Search_PC;
                    break;
                case ClassTypeEnum.Printer:
                    progressText = Properties.Resources.Search_Printer;
                    break;
                default:
                    break;
            }

            // 프로그래스 바 생성
            this.Invoke((MethodInvoker)delegate
            {
                // The progress form is created on the UI thread so that it belongs to that thread;
                // its initial text is the current lblResult text.
                formProgress = new FormProgress(this.Parent,
                       lblResult.Text,
                       true
                      );
            });



            // 프로그래스 텍스트 갱신 핸들러
            Action<object, EventArgs> evtHandler = delegate
            {
                // This handler pushes the message chosen by the switch to both the progress form
                // and lblResult, and shows the stop button.
                formProgress.SetProgressText = progressText;
                lblResult.Text = progressText;
                formProgress.ShowStop = true;
            };

            // 프로그래스 갱신을 위한 백그라운드 스레드 준비
            Thread thead = new Thread(new ThreadStart(delegate
            {
                // The progress form is driven from its own thread, so the report steps below do
                // not wait on it.
                formProgress.UpdateProgress(evtHandler);
            }));
            // Columns are rebuilt before the progress thread starts; for Group and Policy the grid
            // is left with no columns.
            SetReportHeader(objClassType);
            thead.Start();


            // resultCount and vals are both still zero here, so either branch of the condition
            // holds, and the break at the end means the body runs exactly once.
            while (resultCount >= pageSize ? resultCount == vals.Count: resultCount >= vals.Count)
            {
                var updateText = Properties.Resources.Search_Complete +
                    Properties.Resources.SEPERATOR +
                    Properties.Resources.Data_added + Convert.ToString(vals.Count);

                this.Invoke((MethodInvoker)delegate
                {

                    formProgress.SetProgressText = updateText;

                    dgvReport.Invoke(new EventHandler(delegate
                    {
                        // With no columns, as for Group and Policy, no row is added; otherwise the
                        // contents of vals become one row, even when vals is empty.
                        if (dgvReport.Columns.Count > 0)
                            dgvReport.Rows.Add(vals.ToArray());
                        formProgress.ShowStop = true;
                        // 스크롤 내리기
                        if (dgvReport.Rows.Count > 0)
                            dgvReport.FirstDisplayedScrollingRowIndex = dgvReport.Rows.Count - 1;
                        // The progress maximum is set from resultCount, which is still zero at
                        // this point.
                        formProgress.SetProgressMax = resultCount;
                        formProgress.UpdateProgress();
                    }));
                    // vals is cleared after its row has been added, so a later pass would not add
                    // the same values twice.
                    vals.Clear();

                    // 전체 페이지 리스트 설정
                    // 현재 페이지 리스트 설정
                    int pageInitiate = ItemIndexPositionManagement
                        .PageProcedureManager
                        .RegisterOtherItemProcedurePosition
                        (
                            indexPosition,
                            String.Concat(indexPosition.All_page_List.First(), ";", resultCount + indexPosition.Count),
                            scope,
                            keyword, 
                            resultCount
                        );

                    // Only a zero return from RegisterOtherItemProcedurePosition refreshes the
                    // page list. The second argument joins the first page entry, a semicolon and
                    // resultCount plus indexPosition.Count; for example, a first page of "1", a
                    // resultCount of 0 and a Count of 50 give "1;50".
                    if (pageInitiate == 0)
                    {
                        // 콤보박스 총 페이지 항목 변경
                        if (cbPage.DataSource == null)
                            cbPage.DataSource = indexPosition.All_page_List;
                        else
                        {
                            // When cbPage is already bound, its current pages are copied and the
                            // last entry of All_page_List is appended, so existing pages stay and
                            // one is added at the end.
                            this.Invoke((MethodInvoker)delegate ()
                            {
                                var pageList = new List<string>();
                                foreach (string page in cbPage.DataSource as string[])
                                {
                                    pageList.Add(page);
                                }
                                pageList.Add(indexPosition.All_page_List.Last());
                                cbPage.DataSource = pageList.ToArray();
                            });
                        }
                    } // end of if

                    // 현재 페이지 표시
                    lblResult.Text = Properties.Resources.Report_Cuttent_Page + indexPosition.CurrentPage_Value;

                });

                // Ends the loop after one pass.
                break;

            }


            /* 콤보 박스 만들기 */
            string[] indexValueList = new string[0];
            // The temporary index list is read on the UI thread and then bound to cbItemIndex in a
            // separate Invoke.
            lblLast.Invoke((MethodInvoker)delegate
            {
                indexValueList = indexPosition.GetAll_Temp_List;
            });

            cbItemIndex.Invoke((MethodInvoker)delegate
            {
                // Binding an empty array first clears the list, so the new index list is bound
                // afresh.
                cbItemIndex.DataSource = new string[0];
                cbItemIndex.DataSource = indexValueList;
            });

            cbPage.Invoke((MethodInvoker)delegate
            {
                // Selecting the page and item values from indexPosition keeps the combo boxes in
                // step with the position used for this report.
                cbPage.SelectedItem = indexPosition.CurrentPage_Value;
            });

            cbJson.Invoke((MethodInvoker)delegate
            {
                cbJson.SelectedItem = indexPosition.CurrentItem_Value;
            });

            // result 표시
            lblLast.Invoke((MethodInvoker)delegate
            {
                // Formats the stopwatch total in milliseconds for display.
                lblLast.Text = TimeDisplayConvertor(watch.ElapsedMilliseconds);
            });

            // 프로그래스 바 호출 종료
            exitFlag = true;
            // exitFlag is set before the stop button is hidden, at the end of the report.
            formProgress.Invoke((MethodInvoker)delegate
            {
                formProgress.ShowStop = false;
            });


        } // end of GetReportStandard

        /// <summary>
        /// 리포트 대상 유형에 따른 리포트 내부 테이블 헤더 설정
        /// </summary>
        /// <param name="objClassType">Object Type</param>
        private void SetReportHeader(ClassTypeEnum objClassType)
        {
            // Removes the previous report's columns so that headers from different class types
            // never mix.
            dgvReport.Invoke((MethodInvoker)delegate
            {
                // 초기화
                dgvReport.Columns.Clear();
            });

            switch (objClassType)
            {
                // The Group and Policy cases invoke empty delegates and add no columns, which also
                // means no rows are added to the grid for these types.
                case ClassTypeEnum.Group:
                    dgvReport.Invoke((MethodInvoker)delegate
                    {
                    });
                    break;
                case ClassTypeEnum.Policy:
                    dgvReport.Invoke((MethodInvoker)delegate
                    {
                    });
                    break;
                // Every other type, including User, PC and Printer, gets the same eleven columns.
                // Each column uses one resource string as both its name and its header text.
                default:
                    dgvReport.Invoke((MethodInvoker)delegate
                    {
                        /* 리포트 테이블 DataGridView 컬럼 셋업 */
                        dgvReport.Columns.Add(
                                Properties.Resources.Total,
                                Properties.Resources.Total
                                );

                        dgvReport.Columns.Add(
                                Properties.Resources.User_Management_State,
                                Properties.Resources.User_Management_State
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.User_Identification_State,
                                Properties.Resources.User_Identification_State
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.User_LogonHour,
                                Properties.Resources.User_LogonHour
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.LblScope,
                                Properties.Resources.LblScope
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.Account_Name,
                                Properties.Resources.Account_Name
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.Common_Name,
                                Properties.Resources.Common_Name
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.User_Pwdlastset,
                                Properties.Resources.User_Pwdlastset
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.User_Lastlogoff,
                                Properties.Resources.User_Lastlogoff
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.Distinguished_Name,
                                Properties.Resources.Distinguished_Name
                                );
                        dgvReport.Columns.Add(
                                Properties.Resources.SAM_Account_Name,
                                Properties.Resources.SAM_Account_Name
                                );
                    });
                    break;
            } // end of switch
        } // end of SerReportHeader

        #endregion


    }
}
