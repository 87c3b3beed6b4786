using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Melrorix.MyControl;
using Melrorix.Language;

using RENNOTIA.Bll;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyControl.SearchTermsReport;
using C = RENNOTIA.BizConst.Constants.CpcConstants;

namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWord : UserControl, IKeywordListView
    {
        #region 设置关键词组出价
        /// <summary>
        /// Sets or clears the group-bid flag for the selected keywords inside a progress dialog. An
        /// empty selection closes the dialog without changes.
        /// </summary>
        private void UpdateIsGroupPrice(bool isGroupPrice)
        {
            iShowStateProgress = new ShowStateProgress("设置组出价...", () =>
            {
                if (SelectedUuids == null || SelectedUuids.Count == 0)
                {
                    return;
                }
                else
                {
                    List<int> SelectedUuidnotRepeats = SelectedUuids.ToList();
                    totalNum = SelectedUuidnotRepeats.Count;
                    // Uuids are processed in batches of 50000. For example, 120000 selected become
                    // 3 batches of 50000, 50000 and 20000. The group uuids from every batch are
                    // gathered into one set, so UpdateKeywordData runs once, after all batches.
                    List<List<int>> SelectedUuids50000s = MyTools.SplitList(SelectedUuidnotRepeats, 50000);
                    totalPageNo = SelectedUuids50000s.Count;
                    HashSet<string> groupuuids = new HashSet<string>();
                    List<int> cacheRemoveUuids = new List<int>();
                    for (int curIndex = 0; curIndex < totalPageNo; curIndex++)
                    {
                        curPageNo = curIndex + 1;
                        List<MKeyWord> AllListTemp = BKeyWord.GetListIsGroupPriceByIndex(aDbkey, SelectedUuids50000s[curIndex].ToArray(), isGroupPrice);
                        cacheRemoveUuids.AddRange(SetKeywordGroupPrice(isGroupPrice, AllListTemp, groupuuids));
                    }
                    UpdateKeywordData(groupuuids.ToList(), new List<string>(), new List<string>());
                    // The paging counters go back to -1 once the batches are done, which marks
                    // that no batch is in progress.
                    curPageNo = -1;
                    totalPageNo = -1;
                    totalNum = -1;
                    // Changed rows leave the binding cache only after the data update, so the grid
                    // reloads them with the new values.
                    lock (BKeyWord.BindingDataKey)
                    {
                        cacheRemoveUuids.ForEach(k => { BKeyWord.BindingDataKey.Remove(k); });
                    }
                    RefreshGridAndUI();
                }
            });
            iShowStateProgress.ShowDialog();
        }

        public void RefreshGridAndUI()
        {
            // Runs on the UI thread: button state and tab errors first, then the grid is repainted
            // and the summary info is updated.
            this.MyDelegateEvent(new MyControlDelegate.DisplayHandler(
                delegate()
                {
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                    myDGV_keywords.Refresh();
                    SetKeyWordControlInfo();   //更新显示
                }));
        }
        #endregion

        #region 设置关键词目标链接
        private void UpdateUrl(string url,TextBox aTextBox)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0) return;
            // Validation runs on the URL as typed, before any scheme is added.
            ErrorCode aErrorCode = ModelService.KeywordValue.ValidateVisitUrl(url, BAccount.CurrentAccount.domains);
            Dictionary<string, object> UpdateParameter = new Dictionary<string, object>();
            // A non-empty value without http or https gets the HTTP prefix; the check ignores
            // case. An empty value stays empty. The text box and _tempTxt receive the prefixed
            // value.
            if (!string.IsNullOrEmpty(url) && !url.ToLower().StartsWith(C.HTTP_URL_PROTOCOL) && !url.ToLower().StartsWith(C.HTTPS_URL_PROTOCOL))
            {
                url = C.HTTP_URL_PROTOCOL + url;
            }
            UpdateParameter.Add("visiturl", url);
            BatchKeywordUpdate(UpdateParameter, aErrorCode, SelectedUuids, k => k.VisitUrl = url);
            aTextBox.Text = url;
            _tempTxt = url;
        }

        private void UpdateMobileVisitUrl(string mobileurl, TextBox aTextBox)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0) return;
            // As with the desktop URL, validation runs on the raw input, before the HTTP prefix is
            // added.
            ErrorCode aErrorCode = ModelService.KeywordValue.validateMobileVisitUrl(mobileurl, BAccount.CurrentAccount.domains);
            Dictionary<string, object> UpdateParameter = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(mobileurl) && !mobileurl.ToLower().StartsWith(C.HTTP_URL_PROTOCOL) && !mobileurl.ToLower().StartsWith(C.HTTPS_URL_PROTOCOL))
            {
                mobileurl = C.HTTP_URL_PROTOCOL + mobileurl;
            }
            UpdateParameter.Add("mobilevisiturl", mobileurl);
            BatchKeywordUpdate(UpdateParameter, aErrorCode, SelectedUuids, k => k.MobileVisitUrl = mobileurl);
            aTextBox.Text = mobileurl;
            _tempTxt = mobileurl;
        }
        #endregion

        #region 设置状态
        private void UpdatePause(bool pause)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0) return;

            // Pause needs no validation, so OK is passed. The lambda applies the same value to the
            // cached models.
            ErrorCode aErrorCode = ErrorCode.OK;

            Dictionary<string, object> UpdateParameter = new Dictionary<string, object>();
            UpdateParameter.Add("pause", pause);
            BatchKeywordUpdate(UpdateParameter, aErrorCode, SelectedUuids, k => k.Pause = pause);
        }
        #endregion

        #region 设置匹配方式
        private void UpdateMatchType(MatchType matchtype)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0) return;

            // Match type needs no validation, so OK is passed.
            ErrorCode aErrorCode = ErrorCode.OK;

            Dictionary<string, object> UpdateParameter = new Dictionary<string, object>();
            UpdateParameter.Add("matchtype", matchtype);
            BatchKeywordUpdate(UpdateParameter, aErrorCode, SelectedUuids, k => k.MatchType = matchtype);
        }
        #endregion

        #region 设置颜色标识
        private void UpdateColorTag(int color)
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0) return;

            // Colour needs no validation, so OK is passed.
            ErrorCode aErrorCode = ErrorCode.OK;

            Dictionary<string, object> UpdateParameter = new Dictionary<string, object>();
            UpdateParameter.Add("color", color);
            BatchKeywordUpdate(UpdateParameter, aErrorCode, SelectedUuids, k => k.Color = color);
        }
        #endregion

        #region 回调函数
        private void InsertAsyncCallback(IAsyncResult result)
        {
            UpdateAsyncCallbackEvnetResult tempResult = (UpdateAsyncCallbackEvnetResult)result.AsyncState;
            // Progress is reported only on every 1000th item, for example at 1000 and 2000, which
            // keeps the progress dialog from being flooded.
            if (tempResult.CurrentNumber % 1000 == 0)
            {
                iShowStateProgress.ReportProgress(0, string.Format(updateProgress, tempResult.CurrentNumber, tempResult.Totality));
            }
        }

        private void InsertPartAsyncCallback(IAsyncResult result)
        {
            UpdateAsyncCallbackEvnetResult tempResult = (UpdateAsyncCallbackEvnetResult)result.AsyncState;
            // Progress across batches is 50000 * (curPageNo - 1) plus the count within the current
            // batch. For example, item 120 of batch 3 reports 100120 of totalNum. This relies on
            // curPageNo being set before each batch runs, and it only makes sense while curPageNo
            // is not -1.
            iShowStateProgress.ReportProgress(0, string.Format(updateProgress, 50000 * (curPageNo - 1) + tempResult.CurrentNumber, totalNum));
        }
        #endregion

        #region 更新数据

        /// <summary>
        /// Revalidates system status for the given groups, updates local-state and tag counts,
        /// refreshes the account tree nodes, and then drops the repeated-tag keywords from the row
        /// cache.
        /// </summary>
        private void UpdateKeywordData(List<string> groupuuids, List<string> aRepTags, List<string> bRepTags, params EValidationcolumn[] columns)
        {
            int currentRowIndex = -1;
            myDGV_keywords.MyDelegateEvent(
                new MyControlDelegate.DisplayHandler(
                    delegate()
                    {
                        // The first visible row is captured on the UI thread before validation and
                        // restored afterwards, so the grid does not jump while the data changes
                        // underneath it.
                        currentRowIndex = myDGV_keywords.FirstDisplayedScrollingRowIndex;
                    }));
            BKeyWord.DataValidation(aDbkey, groupuuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), EValidationcolumn.SysStatus);
            //修改groupl_
            BOther.UpdateLocalStateCount(aDbkey, groupuuids);
            BOther.UpdateTagCount(aDbkey, groupuuids);
            myDGV_keywords.MyDelegateEvent(
                new MyControlDelegate.DisplayHandler(
                    delegate()
                    {
                        myDGV_keywords.FirstDisplayedScrollingRowIndex = currentRowIndex;
                    }));
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
            myDGV_keywords.MyDelegateEvent(
               new MyControlDelegate.DisplayHandler(
                   delegate()
                   {
                       List<int> removeIndex = new List<int>();
                       // This appends bRepTags into the caller's aRepTags list, so the caller sees
                       // the combined list afterwards. The uuids of both tag sets are then dropped
                       // from the row cache, so the grid reads them again.
                       aRepTags.AddRange(bRepTags);
                       removeIndex = BKeyWord.GetKeywordUuidsByRepeatTags(aDbkey, aRepTags.ToArray());
                       lock (BKeyWord.BindingDataKey)
                       {
                           foreach (int index in removeIndex)
                           {
                               BKeyWord.BindingDataKey.Remove(index);
                           }
                       }
                   }));
        }
        #endregion

        #region 改变destinationUrl
        private void textBox_destinationUrl_TextChanged(object sender, EventArgs e)
        {
            //。替换成.
            int index = textBox_destinationUrl.SelectionStart;
            textBox_destinationUrl.Text = textBox_destinationUrl.Text.Replace("。", ".");
            textBox_destinationUrl.SelectionStart = index;
        }

        #endregion

        #region mydgv为markupdata时滚动事件
        /// <summary>
        /// Fills the row cache for the rows that become visible while scrolling vertically.
        /// </summary>
        private void myDGV_keywords_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                try
                {
                    // Reads at most 50 rows starting at the new scroll position, clamped to the
                    // end of UuidIndexList. For example, NewValue 980 with 1000 uuids reads 20
                    // rows.
                    int end = e.NewValue + 50 > BKeyWord.UuidIndexList.Count ? BKeyWord.UuidIndexList.Count : e.NewValue + 50;
                    List<int> forReadId = new List<int>();
                    for (int i = e.NewValue; i < end; i++)
                    {
                        forReadId.Add(BKeyWord.UuidIndexList[i]);
                    }
                    DataTable aTable = BKeyWord.GetTableAll(aDbkey: aDbkey, forReadId: forReadId.ToArray());
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        // Whether or not the uuid was already cached, the entry ends up mapped to
                        // the freshly read row. Remove returning true only decides whether the
                        // indexer or Add puts it back.
                        if (!BKeyWord.BindingDataKey.Remove(MyConvert.ToInt(aRow["KeyWorduuid"])))    
                        {
                            BKeyWord.BindingDataKey.Add(MyConvert.ToInt(aRow["KeyWorduuid"]), aRow);
                        }
                        else
                        {
                            BKeyWord.BindingDataKey[MyConvert.ToInt(aRow["KeyWorduuid"])] = aRow;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so scrolling continues and the rows keep whatever
                    // is already cached.
                    MyLog.Windows.Print.Error("myDGV_keywords_Scroll", ex);
                }
            }
        }
        #endregion

        #region 界面上的更新相关
        /// <summary>
        /// Shows or hides toolbar actions from the review states of the selected keywords, and
        /// lists their error codes.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            // With nothing selected the method returns early, and the toolbar keeps its previous
            // state.
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            // This is evaluated on the calling thread before the background work starts. Paste
            // needs a non-empty edit model, and it is refused only when both the current and the
            // source ad type are the reserve type.
            bool isPasteEnable = !MyApplication.EditModel.IsEmpty && (BAccount.CurrentAdType != MelrorixAdTypes.AdTypeReserve || (MyApplication.EditModel.FromDBKey.AdType != MelrorixAdTypes.AdTypeReserve));
            MyTools.RunSub(new SubDelegate(delegate
            {
                bool aDel = false;    //删除状态
                bool aSelectAll = false;      //全选
                bool aCopy = false;       //复制
                bool aCut = false;          //剪切
                bool aRecover = false;      //恢复
                bool aExport = false;        //导出
                bool aReport = false;         //关键词报告
                bool aUrlTrace = false;           //url追踪
                //粘贴按钮设置，只要修改模式下就可以
                bool aPaste = isPasteEnable;
                if (SelectedUuids.Count > 0)
                {
                    // Select-all counts as done when the selected rows are at least as many as all
                    // indexed uuids, and the "All" item is then hidden.
                    aSelectAll = myDGV_keywords.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BKeyWord.UuidIndexList.Count;
                }
                foreach (DataGridViewColumn aColumn in myDGV_keywords.Columns)
                {

                    MyDataGridViewAutoFilterColumnHeaderCell aCell = aColumn.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                    if (aCell != null)
                    {
                        aCell.Filtered = BKeyWord.CurrentFilters.Keys.Contains(aColumn.Name) ? true : false;
                    }
                }

                // Distinct status codes and online states are read in chunks of 50000 uuids and
                // merged into sets, so each code is looked at only once.
                List<List<int>> lstTemp = SelectedUuids.SplitList(50000);
                Dictionary<OnlineType, int> countDic = new Dictionary<OnlineType, int>();
                myErrorMessagecs_content.ListMessageClear();
                HashSet<int> temp1 = new HashSet<int>();
                foreach (List<int> aTempList in lstTemp)
                {
                    temp1.UnionWith(BKeyWord.GetDistinctColumnValuesByUuids(aDbkey, aTempList, EKeyWord.SysStatusCode));
                }
                foreach (int stateCode in temp1)
                {
                    // Each distinct non-OK status code adds one error message.
                    if (stateCode != (int)ErrorCode.OK)
                    {
                        myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)stateCode);
                    }
                }
                HashSet<int> temp = new HashSet<int>();
                foreach (List<int> aTempList in lstTemp)
                {
                    temp.UnionWith(BKeyWord.GetDistinctColumnValuesByUuids(aDbkey, aTempList, EKeyWord.OnlineState));
                }
                // The flags only ever turn on. An action is offered if any online state in the
                // selection allows it, and Wait contributes nothing.
                foreach (int onlineValue in temp)
                {
                    OnlineType value = (OnlineType)onlineValue;
                    switch (value)
                    {
                        case OnlineType.NoPass:    //未通过
                            {
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aExport = true;
                                aReport = true;
                                aUrlTrace = true;
                                break;
                            }
                        case OnlineType.Standby:     //待提交 
                        case OnlineType.Local:
                            {
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aRecover = true;
                                aExport = true;
                                aUrlTrace = true;
                                break;
                            }
                        case OnlineType.Pass:     //已通过
                            {
                                aCut = true;
                                aCopy = true;
                                aDel = true;
                                aRecover = true;
                                aExport = true;
                                aReport = true;
                                aUrlTrace = true;
                                break;
                            }
                        case OnlineType.DoNotShow:     //黑词
                        case OnlineType.Pausing:   //推广暂停
                            {
                                aCut = true;
                                aCopy = true;
                                aRecover = true;
                                aReport = true;
                                break;
                            }
                        case OnlineType.Wait:
                            continue;
                    }
                }


                // Toolbar changes are marshalled back to the UI thread because this block runs
                // through RunSub.
                this.BeginInvoke(new MyDelegate(delegate
                {
                    #region 主界面工具栏
                    TSMI_Add.Visible = true;
                    TSMI_All.Visible = !aSelectAll;
                    TSMI_Copy.Visible = aCopy;
                    TSMI_Cut.Visible = aCut;
                    TSMI_Paste.Visible = aPaste;
                    TSMI_Del.Visible = aDel;
                    button_delete.Enabled = aDel;
                    TSMI_Recover.Visible = aRecover;
                    button_restore.Enabled = aRecover;
                    TSMI_ExportALL.Visible = aExport;
                    TSMI_SearchReport.Visible = aReport;
                    TSMI_TraceUrl.Visible = aUrlTrace;
                    this.UrlTrace = aUrlTrace;
                    myErrorMessagecs_content.RefreshErrorMessage();
                    #endregion
                }));
            }));
            MyLog.Windows.Print.Debug("End IsButtonState");
        }
        #endregion

        #region 重复的关键词

        public void UpdateSearchAndFilterTabs()
        {
            this.tabSearchListControl1.BeginInvoke(new MyDelegate(delegate
            {
                // The delete-duplicates button is built only when the search condition exactly
                // matches this literal. Any other condition clears the extra controls.
                if (MyApplication.C_MainForm.SearchCondition == "重复的关键词")
                {
                    MyButtonWithMenu btnDeleteRepeatKeyword = new MyButtonWithMenu();
                    btnDeleteRepeatKeyword.Margin = new System.Windows.Forms.Padding(0);
                    btnDeleteRepeatKeyword.BackGroundColor = System.Drawing.Color.FromArgb(217, 231, 242);
                    btnDeleteRepeatKeyword.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
                    btnDeleteRepeatKeyword.Cursor = System.Windows.Forms.Cursors.Hand;
                    btnDeleteRepeatKeyword.FlatAppearance.BorderSize = 0;
                    btnDeleteRepeatKeyword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "计算机质量度最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "移动质量度最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "出价最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "消耗最低" });
                    btnDeleteRepeatKeyword.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
                    btnDeleteRepeatKeyword.Name = "btnDeleteRepeatKeyword";
                    btnDeleteRepeatKeyword.Size = new System.Drawing.Size(150, 25);
                    btnDeleteRepeatKeyword.State = MyButtonState.Native;
                    btnDeleteRepeatKeyword.Location = new System.Drawing.Point(0, 0);
                    btnDeleteRepeatKeyword.Text = "删除重复关键词";
                    btnDeleteRepeatKeyword.UseVisualStyleBackColor = true;
                    btnDeleteRepeatKeyword.MenuClicked += new System.EventHandler<Melrorix.MyControl.MenuClickedEventArgs>(btnDeleteRepeatKeyword_MenuClicked);
                    btnDeleteRepeatKeyword.Click += (e, a) => { btnDeleteRepeatKeyword.DropDown_Click(e, a); };
                    this.tabSearchListControl1.AddTabSearchControl(btnDeleteRepeatKeyword);
                }
                else
                {
                    this.tabSearchListControl1.ClearExtendControl();
                }
                this.tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        private void btnDeleteRepeatKeyword_MenuClicked(object sender, MenuClickedEventArgs e)
        {
            // The indexes follow the order in which the menu items were added above. Reordering
            // the items means reordering these cases. Each case passes the column whose lowest
            // value decides which duplicate is removed.
            switch (e.MenuClickedIndex)
            {
                case 0:
                    {
                        DeleteKeywordRepeat("CpcQuality");
                        break;
                    }
                case 1:
                    {
                        DeleteKeywordRepeat("CpcMobileQuality");
                        break;
                    }
                case 2:
                    {
                        DeleteKeywordRepeat("Price");
                        break;
                    }
                case 3:
                    {
                        DeleteKeywordRepeat("RCost");
                        break;
                    }
            }
        }

        #endregion

        #region 导出
        private void TSMI_ExportALL_Click(object sender, EventArgs e)
        {
            if (this.SelectedUuids == null || this.SelectedUuids.Count == 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择想要导出的关键词", DialogType.WARNING, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                return;
            }
            SaveFileDialog SaveLight = new SaveFileDialog();
            bool isReserve = BAccount.CurrentAdType == MelrorixAdTypes.AdTypeReserve;
            string flag = isReserve ? "输入与搜索生态推广_" : "网页搜索推广_";
            SaveLight.FileName = BUser.CurrentUser.Name + "_关键词_" + flag + DateTime.Now.ToString("yyyy-MM-dd");
            // Every dot in the name becomes an underscore, including any in the user name. The
            // date format has none. Only the extension chosen through the filter stays as the real
            // suffix.
            SaveLight.FileName = SaveLight.FileName.Replace(".", "_");
            SaveLight.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";    //设置文件类型
            SaveLight.AddExtension = true;                   //设置默认格式（可以不设）
            SaveLight.Title = "Save  file";                    //对话框标题
            if (SaveLight.ShowDialog() == DialogResult.OK)
            {
                this.expFilePath = SaveLight.FileName;
                show = new ShowValueProgress("导出中...", Dowork);                    //调用ShowProgress窗体
                show.ShowDialog(this); //显示ShowProgress窗体
            }

            // exportSuccess is set by Dowork inside the progress dialog. It is reset afterwards so
            // the next export starts as not done.
            if (exportSuccess)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                exportSuccess = false;
            }
        }

        /// <summary>
        /// Runs inside the progress dialog; the loop ends only on success or on Cancel.
        /// </summary>
        private void Dowork()
        {
            // The export is retried until it succeeds or the user picks Cancel. The path is
            // cleared in both cases.
            do
            {
                try
                {
                    Melrorix.Windows.MyClass.ExportLogic.GridExport.ExportKeyWord(aDbkey, this.expFilePath, SelectedUuids);
                    expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ae)
                {
                    if (MessageBox.Show(ae.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            } while (!exportSuccess);
        }
        #endregion

        #region 改变颜色标签
        private void lbl_colorTag_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
        }

        private void lbl_colorTag_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            MyColorTagModify myColorTagModify = new MyColorTagModify();
            int curTagVal = label.Tag.MyToInt32();
            myColorTagModify.SetColorTags(aDbkey, 1, curTagVal);
            DialogResult result = myColorTagModify.ShowDialog();
            if (result == DialogResult.OK)
            {
                int nowTagVal = myColorTagModify.TagValue;
                // The update runs only when the tag actually changed. The display is restored
                // after the dialog either way.
                if (nowTagVal != curTagVal)
                {
                    UpdateColorTag(nowTagVal);
                    SetKeyWordControlInfo();//更新显示
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                }
            }
            recoverDispalyAfterEdit();
        }
        private void lbl_colorTag_MouseMove(object sender, MouseEventArgs e)
        {
            Label label = (Label)sender;
            label.BackColor = System.Drawing.Color.FromArgb(156, 211, 250);
        }
        #endregion

        #region 关键词报告
        private void TSMI_SearchReport_Click(object sender, EventArgs e)
        {
            if (this.SelectedUuids == null || this.SelectedUuids.Count == 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                                    "请选择想要导出的关键词", DialogType.WARNING, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                return;
            }
            // The keyword report takes at most 5000 selected keywords.
            if (this.SelectedUuids.Count > 5000)
            {
                MyMessageDialog tipMsgbox = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                                                "关键词已超过最大限制数量5000个，请重新选择！", DialogType.WARNING, MessageBoxButtons.OK);
                tipMsgbox.ShowDialog();
                return;
            }

            GenerateSearchTermReport frmGenerateSearchTermReport = new GenerateSearchTermReport();
            frmGenerateSearchTermReport.AddSearchKeywordByIds(this.SelectedUuids);
            frmGenerateSearchTermReport.ShowDialog();
        }
        #endregion

        #region url追踪
        public event EventHandler TraceUrlClicked;
        private void TSMI_TraceUrl_Click(object sender, EventArgs e)
        {
            if (TraceUrlClicked != null)
            {
                TraceUrlClicked(sender, e);
            }
        }

        #endregion

        #region
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                // aDbkey is rebuilt from the current user on each call. Without a user, the
                // existing key is kept, and the method returns if there is none.
                aDbkey = new DBKey
                {
                    Type = RENNOTIA.Model.DBType.User,
                    Key = BUser.CurrentUser.AccountID.ToString()
                };
            }
            if (aDbkey == null) return;
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(delegate
                {
                    MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.keyword, RENNOTIA.Bll.BKeyWord.IdHaveOtherLocalState(aDbkey));
                }));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
