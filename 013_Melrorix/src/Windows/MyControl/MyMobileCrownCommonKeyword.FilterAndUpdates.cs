/*
 * Drives the common-keyword grid's column filters, the enabled state of its action buttons, and
 * the delete, restore, pause, picture and picture-URL edits on the selected rows. A header click
 * opens a filter popup chosen by column name, and SetFilter merges its result into
 * BMobileCrownCommonKey's filters, updates the header glyph and fires runWorkerAsyncTimer. The
 * edit paths (UpdatePause, UpdatePicFile, UpdatePicUrl) change the models, recompute tags and
 * LocalState, then pass through UpdateCrownCommonKey, which saves them inside a progress dialog
 * and refreshes the grid, buttons and tab error flag. The methods share selectedUuids, aDbkey,
 * curHeaderCell, filterDisplayValueMaps and the locked BMobileCrownCommonKey.bindingDataKey.
 * IsRecovLoading and IsDeleteLoading tell the callers whether a full reload must follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyControl.Filter;

using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConstants;
using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileCrownCommonKeyword : UserControl, IMobileCrownCommonKeyListView
    {
        #region 筛选
        /// <summary>
        /// Picks a popup type from the clicked column's name. Columns not named in the switch get
        /// no popup. curHeaderCell is stored before the null check, so it becomes null when the
        /// header is not a filter header cell, and SetFilter then skips the glyph update.
        /// </summary>
        private void myDGV_CommonKeywords_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = myDGV_CommonKeywords.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            this.curHeaderCell = headerCell;
            if (headerCell != null)
            {
                FilterPopupForm form = null;
                string columnHeaderText = myDGV_CommonKeywords.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType filterMultiSelectType = new FilterMultiSelectType();
                filterMultiSelectType.ColName = myDGV_CommonKeywords.Columns[e.ColumnIndex].Name;
                // The database field is the column name with "C_" removed, e.g. "C_Pic1Url"
                // becomes "Pic1Url". Replace removes every occurrence, not only the prefix.
                filterMultiSelectType.DBField = filterMultiSelectType.ColName.Replace("C_", "");
                switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].Name)
                {
                    case "C_Page1"://页面1
                    case "C_Page2"://页面2
                    case "C_Page3"://页面3    
                    case "C_PlanName"://计划
                    case "C_GroupName"://组
                        // Page, plan and group columns share the name-text popup. The three
                        // picture-URL columns below use the URL-text popup instead.
                        form = new FilterNameTextPopupForm(EMAdvanceSearchType.Extraidea, columnHeaderText, filterMultiSelectType);
                        break;
                    case "C_Pic1Url"://图片1URL
                    case "C_Pic2Url"://图片2URL
                    case "C_Pic3Url"://图片3URL
                        form = new FilterUrlTextPopupForm(EMAdvanceSearchType.Extraidea, columnHeaderText, filterMultiSelectType);
                        break;
                    case "C_Status"://状态
                        // FieldMappings maps shown label to stored value. filterDisplayValueMaps
                        // holds the reverse, value to label, per column. The reverse map is built
                        // only on the first open, because a second Add of the same column key
                        // would throw. Locally added rows are offered under the stored value "0".
                        Dictionary<string, string> isStatus = new Dictionary<string, string>();
                        isStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REVIEW), ((int)StatusAll.ST_REVIEW).ToString());
                        isStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REJECT), ((int)StatusAll.ST_REJECT).ToString());
                        isStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_NORMAL), ((int)StatusAll.ST_NORMAL).ToString());
                        isStatus.Add("本地新增", "0");
                        filterMultiSelectType.FieldMappings = isStatus;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add(((int)StatusAll.ST_REVIEW).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REVIEW));
                            displayValues.Add(((int)StatusAll.ST_REJECT).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REJECT));
                            displayValues.Add(((int)StatusAll.ST_NORMAL).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_NORMAL));
                            displayValues.Add("0", "本地新增");
                            filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValues);
                        }
                        form = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Extraidea, columnHeaderText, filterMultiSelectType);
                        break;
                    // Pause is a single-select filter over the stored values 0 and 1, with both
                    // labels taken from AppSetting.
                    case "C_Pause"://暂停 
                        Dictionary<string, string> isPause = new Dictionary<string, string>();
                        isPause.Add(AppSetting.IdeaPauseFalseString, 0.ToString());
                        isPause.Add(AppSetting.IdeaPauseTrueString, 1.ToString());
                        filterMultiSelectType.FieldMappings = isPause;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add(0.ToString(), AppSetting.IdeaPauseFalseString);
                            displayValues.Add(1.ToString(), AppSetting.IdeaPauseTrueString);
                            filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValues);
                        }
                        form = new FilterSingleSelectPopupForm(EMAdvanceSearchType.Extraidea, columnHeaderText, filterMultiSelectType);
                        break;
                    // Shadow status also offers the value "NULL", so rows with no shadow status
                    // can be picked as well as the three review states.
                    case "C_ShadowStatus"://同步状态
                        Dictionary<string, string> shadowStatus = new Dictionary<string, string>();
                        shadowStatus.Add("(无)", "NULL");
                        shadowStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REVIEW), ((int)StatusAll.ST_REVIEW).ToString());
                        shadowStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REJECT), ((int)StatusAll.ST_REJECT).ToString());
                        shadowStatus.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_NORMAL), ((int)StatusAll.ST_NORMAL).ToString());
                        filterMultiSelectType.FieldMappings = shadowStatus;
                        if (!filterDisplayValueMaps.ContainsKey(filterMultiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add(((int)StatusAll.ST_REVIEW).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REVIEW));
                            displayValues.Add(((int)StatusAll.ST_REJECT).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_REJECT));
                            displayValues.Add(((int)StatusAll.ST_NORMAL).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ST_NORMAL));
                            displayValues.Add("NULL", "(无)");
                            filterDisplayValueMaps.Add(filterMultiSelectType.ColName, displayValues);
                        }
                        form = new FilterMultiSelectPopupForm(EMAdvanceSearchType.Extraidea, columnHeaderText, filterMultiSelectType);
                        break;
                }
                // A new form is created on each click, so SetFilter is subscribed once per popup
                // instance before it is shown at the header cell.
                if (form != null)
                {
                    form.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(form);
                }
            }
        }
        /// <summary>
        /// Merges the popup's filters into the business-layer filter set, then refreshes the search
        /// tab list and tabs. The header is marked filtered if any key from this event is still in
        /// CurrentFilters, so a popup that cleared its column removes the glyph. The timer is fired
        /// even when no header cell is current.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            BMobileCrownCommonKey.AddFilters(fe.ExcuteFilter);
            if (curHeaderCell != null)
            {
                bool filtered = false;
                SetSearchTabListFilters(BMobileCrownCommonKey.CurrentFilters);
                UpdateSearchAndFilterTabs();
                foreach (var o in fe.ExcuteFilter)
                {
                    if (BMobileCrownCommonKey.CurrentFilters.ContainsKey(o.Key))
                    {
                        filtered = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = filtered;
            }
            // Due time 0 with period Infinite makes the timer fire once, immediately, and not
            // repeat, which starts the reload for the new filter set.
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }


        #endregion
        #region 显示操作
        /// <summary>
        /// 更新按钮启用状态
        /// </summary>
        public void UpdateButtonState()
        {
            // Syncs the filter row, the filter button text and each column's filtered glyph with
            // the business-layer state, then derives the delete, restore, shadow-delete and
            // preview states from the selected rows.
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false;
            bool aRecover = false;
            // 更新筛选标签的显示
            this.myDGV_CommonKeywords.SetFilter(BMobileCrownCommonKey.FilterEnabled);
            this.btFilter.Text = BMobileCrownCommonKey.FilterEnabled ? "隐藏筛选" : "筛选";
            foreach (DataGridViewColumn c in this.myDGV_CommonKeywords.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = c.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (cell != null)
                {
                    cell.Filtered = BMobileCrownCommonKey.CurrentFilters.ContainsKey(c.Name);
                }
            }
            // Used only as a set of the OnlineType tags present among the selected rows; the
            // stored 1 is never read.
            Dictionary<OnlineType, int> keys = new Dictionary<OnlineType, int>();
            myErrorMessagecs_content.ListMessageClear();
            // Each returned code is a validation result for the selection. Zero is skipped, and
            // every other code is added to the message panel, which was cleared just above.
            var checkedArr = BMobileCrownCommonKey.isHaveOtherLocalState(aDbkey, selectedUuids);
            foreach (int errCode in checkedArr)
            {
                if (errCode != 0)
                {
                    myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)errCode);
                }

            }
            // Each tag is checked separately, so several can be present at once. The switch below
            // then combines them: EMPTY enables delete, DELETE enables restore, and SET or UPDATE
            // enable both. For example, one EMPTY row plus one DELETE row enables both buttons.
            if (BMobileCrownCommonKey.isHaveTag(aDbkey, OnlineType.EMPTY, selectedUuids)) keys.Add(OnlineType.EMPTY, 1);
            if (BMobileCrownCommonKey.isHaveTag(aDbkey, OnlineType.SET, selectedUuids)) keys.Add(OnlineType.SET, 1);
            if (BMobileCrownCommonKey.isHaveTag(aDbkey, OnlineType.UPDATE, selectedUuids)) keys.Add(OnlineType.UPDATE, 1);
            if (BMobileCrownCommonKey.isHaveTag(aDbkey, OnlineType.DELETE, selectedUuids)) keys.Add(OnlineType.DELETE, 1);
            foreach (var k in keys.Keys)
            {
                switch (k)
                {
                    case OnlineType.EMPTY:
                        aDel = true;
                        break;
                    case OnlineType.SET:
                    case OnlineType.UPDATE:
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.DELETE:
                        aRecover = true;
                        break;
                }
            }
            // Shadow deletion needs a deletable row and at least one selected row that has a shadow.
            bool aHaveShadow = BMobileCrownCommonKey.isHaveShadow(aDbkey, BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, selectedUuids).Select(i => i.ExtraideaId.ToString()).ToArray());
            // The control changes are queued to the UI thread with BeginInvoke, so they apply
            // after this method returns. Preview is enabled only when exactly one row is selected.
            this.BeginInvoke(new MyDelegate(delegate
            {
                button_delete.Enabled = aDel;
                button_restore.Enabled = aRecover;
                btShadowDelete.Enabled = aDel && aHaveShadow;
                btn_preview.Enabled = (selectedUuids.Count == 1);
                myErrorMessagecs_content.RefreshErrorMessage();
            }), null);
            MyLog.Windows.Print.Debug("End IsButtonState");
        }

        /// <summary>
        /// Rebuilds aDbkey from the current user's account id whenever a user is logged in.
        /// Otherwise it keeps the previous key and stops if there is none. The tab's error flag
        /// uses isHaveOtherLocalState over ErrorCode.EMPTY and is posted to the tab bar's thread.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (RENNOTIA.Bll.BUser.CurrentUser != null) aDbkey = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
            if (aDbkey == null) return;
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(delegate
            {
                MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.MobileCrownCommonKey, BMobileCrownCommonKey.isHaveOtherLocalState(aDbkey, ErrorCode.EMPTY));
            }), null);
        }
        #endregion

        #region 数据操作 删除 还原 编辑


        /// <summary>
        /// Cancel or closing the confirmation returns with nothing changed. The delete itself runs
        /// inside the modal progress dialog and is timed under the UI-action performance counter.
        /// </summary>
        public void MobileCrownCommonKeyDelete()
        {
            MyMessageDialog messageDialog = new MyMessageDialog(AppErrors.MyMobileCrownCommonKey_DeleteMobileCrownCommonKey_Title, string.Format(AppErrors.MyMain_IsDeleteAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != messageDialog.ShowDialog()) return;

            this.iShowStateProgress = new ShowStateProgress("移动皇冠通用词删除中...", () =>
            {
                using (MyLog.Windows.Monitor.PerformanceCounter(LoggerCategory.PERFORMANCE_COUNTER_UI_ACTION))
                {
                    // Local drafts are deleted, published entries marked for deletion (DeleteSelectedKeys);
                    // IsDeleteLoading tells whether the list is reloaded afterwards.
                    DeleteSelectedKeys();
                }
            });
            this.iShowStateProgress.ShowDialog();
            // When a reload follows, it redraws the grid. The local refresh below runs only when
            // the delete changed nothing the list must reload.
            if (this.IsDeleteLoading)
            {
                Loading();
                return;
            }
            this.myDGV_CommonKeywords.Refresh();
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
        }

        public void button_delete_Click(object sender, EventArgs e)
        {
            MobileCrownCommonKeyDelete();
        }
        public void button_restore_Click(object sender, EventArgs e)
        {
            MobileCrownCommonKeyRestore();
        }

        /// <summary>
        /// Confirmation is asked before the selection is checked. With no selection, OK simply
        /// returns without doing anything.
        /// </summary>
        public void MobileCrownCommonKeyRestore()
        {
            MyMessageDialog messageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_MobileCrownCommonKey_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != messageDialog.ShowDialog()) return;


            if (this.selectedUuids == null || this.selectedUuids.Count == 0) return;
            // The selection is copied to an array, so the worker works on a fixed snapshot of ids.
            string[] uuids = this.selectedUuids.ToArray();
            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<SqlSort>();
            }
            // The shared sort list is reset to paused first, then by creation time.
            this.sqlSorts.Clear();
            sqlSorts.Add(new SqlSort() { ColumnName = EExtraidea.Pause.ToString(), Order = Order.DESC });
            sqlSorts.Add(new SqlSort() { ColumnName = ColumnName.ECrownCommonKey.CreateTime.ToString(), Order = Order.ASC });
            // Selections larger than MaxCountShowMessage are restored inside the progress dialog.
            // Smaller ones run directly on the UI thread with no dialog.
            if (uuids.Length > MyMobileCrownCommonKeyword.MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("移动皇冠通用词还原中...", () =>
                {
                    this.MobileCrownCommonKeyRestore(uuids);
                });
                this.iShowStateProgress.ShowDialog();
            }
            else //如果不显示进度条  
            {
                this.MobileCrownCommonKeyRestore(uuids);
            }

            // IsRecovLoading is set by the restore worker. Only the reload depends on it; button
            // state, tab errors, grid refresh and control info are updated either way.
            if (this.IsRecovLoading)
                this.Loading();


            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            this.myDGV_CommonKeywords.Refresh();
            SetCrownCommonKeyControlInfo();
        }

        /// <summary>
        /// Rows tagged UPDATE or DELETE are rolled back in place. Pause, picture and subchain
        /// values are copied back from their Backup fields, column tags are reset to NORMAL, the
        /// row tag becomes EMPTY and LocalState is recomputed. Rows tagged CHANGE or SET are
        /// deleted by id, and their groups are validated again. Rows with any other tag are left
        /// untouched.
        /// </summary>
        private void MobileCrownCommonKeyRestore(string[] uuids)
        {
            IList<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetListRestoreByIndex(this.aDbkey, uuids);
            List<MCrownCommonKey> updateCrownCommonKeys = new List<MCrownCommonKey>();
            List<string> exIDs = new List<string>();
            DateTime now = DateTime.Now;
            // Groups of every loaded row are gathered, whether rolled back or deleted, so the
            // account tree refreshes all of them.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (var crownCommonKey in crownCommonKeys)
            {
                grpUuids.Add(crownCommonKey.Groupuuid);
            }

            List<string> restoreWordDelGrpList = new List<string>();
            foreach (MCrownCommonKey crownCommonKey in crownCommonKeys)
            {
                switch (crownCommonKey.Tag)
                {
                    case OnlineType.UPDATE:
                    case OnlineType.DELETE:
                        crownCommonKey.Pause = crownCommonKey.PauseBackup;
                        crownCommonKey.PauseTag = ColumnState.NORMAL;
                        if (crownCommonKey.PicList != null && crownCommonKey.PicList.Count > 0)
                        {
                            foreach (MCrownCommonKeyPic cPic in crownCommonKey.PicList)
                            {
                                cPic.Pic = cPic.PicBackup;
                                cPic.PicTag = ColumnState.NORMAL;
                                cPic.PicUrl = cPic.PicUrlBackup;
                                cPic.PicUrlTag = ColumnState.NORMAL;
                            }
                        }
                        if (crownCommonKey.SubchainList != null && crownCommonKey.SubchainList.Count > 0)
                        {
                            foreach (MCrownCommonKeySubchain cSubchain in crownCommonKey.SubchainList)
                            {
                                cSubchain.Name = cSubchain.NameBackup;
                                cSubchain.NameTag = ColumnState.NORMAL;
                                cSubchain.Url = cSubchain.UrlBackup;
                                cSubchain.UrlTag = ColumnState.NORMAL;
                            }
                        }


                        crownCommonKey.Tag = OnlineType.EMPTY;
                        crownCommonKey.UpdateTime = now;
                        crownCommonKey.LocalState = MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                        updateCrownCommonKeys.Add(crownCommonKey);

                        // Rolled-back rows are dropped from bindingDataKey under its lock, since
                        // other threads also use this shared dictionary.
                        lock (BMobileCrownCommonKey.bindingDataKey)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(crownCommonKey.Extraideauuid);
                        }
                        // This flag is overwritten per row, but the check after the loop forces it
                        // true whenever any row was deleted. It ends false only if every handled
                        // row was rolled back, and keeps its earlier value when no row was
                        // handled.
                        IsRecovLoading = false;
                        break;
                    case OnlineType.CHANGE:
                    case OnlineType.SET:
                        restoreWordDelGrpList.Add(crownCommonKey.Groupuuid);
                        exIDs.Add(crownCommonKey.Extraideauuid);
                        IsRecovLoading = true;
                        break;
                }
            }
            if (exIDs.Count > 0)
                IsRecovLoading = true;

            // Deletes run before updates, then the deleted rows' groups are validated. Each call
            // runs even when its array or list is empty.
            BMobileCrownCommonKey.DeleteById(aDbkey, exIDs.ToArray());
            BMobileCrownCommonKey.Update(aDbkey, updateCrownCommonKeys);
            BMobileCrownCommonKey.DataValidation(this.aDbkey, restoreWordDelGrpList.ToArray());

            // The account tree update is posted to the UI thread, because this method can run on
            // the progress dialog's worker.
            this.BeginInvoke(new MyDelegate(delegate
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
            }), null);
        }


        private void btFilter_Click(object sender, EventArgs e)
        {
            // The assignment flips FilterEnabled and passes the new value to the grid in one step.
            // The button text then reflects that new value.
            this.myDGV_CommonKeywords.SetFilter(BMobileCrownCommonKey.FilterEnabled = !BMobileCrownCommonKey.FilterEnabled);
            this.btFilter.Text = BMobileCrownCommonKey.FilterEnabled ? "隐藏筛选" : "筛选";
        }



        #endregion

        #region DataGridView表格区域右键选择

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            this.ExtraideaSelectAll();
        }

        public void ExtraideaSelectAll()
        {
            // MultiSelected is set first, so it is already true when the grid raises selection
            // events during SelectAll.
            this.MultiSelected = true;
            this.myDGV_CommonKeywords.SelectAll();
        }

        #endregion

        #region 数据操作 保存 撤消
        /// <summary>
        /// Clears the grid's dirty flag for the current cell. With a single selection, it then
        /// clears the current cell, reselects the row, refreshes and restores the same cell, which
        /// forces the edited row to redraw. That branch expects CurrentCell to be non-null.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (this.myDGV_CommonKeywords.IsCurrentCellDirty) this.myDGV_CommonKeywords.NotifyCurrentCellDirty(false);
            if (this.selectedUuids.Count == 1)
            {
                int index = this.myDGV_CommonKeywords.CurrentCell.RowIndex;
                DataGridViewCell c = this.myDGV_CommonKeywords.CurrentCell;
                this.myDGV_CommonKeywords.CurrentCell = null;
                this.myDGV_CommonKeywords.Rows[index].Selected = true;
                this.myDGV_CommonKeywords.Refresh();
                this.myDGV_CommonKeywords.CurrentCell = c;
            }
        }


        /// <summary>
        /// Shared save step for the edit paths; a null or empty list returns at once. Each row is
        /// validated and its tag recomputed on the UI thread. The save and the group-tree update
        /// then run inside the progress dialog, and Invoke blocks the worker until the grid work is
        /// done.
        /// </summary>
        private void UpdateCrownCommonKey(List<MCrownCommonKey> crownCommonKeys, List<string> groupuuids)
        {
            if (crownCommonKeys == null || crownCommonKeys.Count == 0) return;

            foreach (var cclist in crownCommonKeys)
            {
                cclist.LocalState = ErrorCode.EMPTY;
                cclist.LocalState = MobileCrownCommonKeyValue.Validate(cclist, BAccount.CurrentAccount.domains);
                MobileCrownCommonKeyValue.GetTag(cclist);
            }
            this.iShowStateProgress = new ShowStateProgress("数据更新中...", delegate
            {
                BMobileCrownCommonKey.Update(this.aDbkey, crownCommonKeys);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate
                {
                    // Every selected uuid is removed from bindingDataKey, not only those of rows
                    // in the saved list.
                    lock (BMobileCrownCommonKey.bindingDataKey)
                    {
                        string uuid;
                        for (int i = 0; i < this.selectedUuids.Count; i++)
                        {
                            uuid = this.selectedUuids[i];
                            BMobileCrownCommonKey.bindingDataKey.Remove(uuid);
                        }
                    }
                    this.myDGV_CommonKeywords.Refresh();
                }), null);
            });
            this.iShowStateProgress.ShowDialog();

            // These run only after the modal progress dialog closes, so they see the saved data.
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            SetTableEditAreaAfterSelectChange();
        }

        #endregion
        #region 数据操作 暂停 投放时间
        /// <summary>
        /// GetListPauseByIndex receives the target pause value along with the selection. PauseTag
        /// goes back to NORMAL when the new value equals PauseBackup: with backup false, pausing
        /// gives UPDATE, and unpausing again gives NORMAL.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            IList<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetListPauseByIndex(this.aDbkey, this.selectedUuids.ToArray(), pause);
            List<MCrownCommonKey> updateCrownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> grouuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in crownCommonKeys)
            {
                crownCommonKey.Pause = pause;
                crownCommonKey.PauseTag = (crownCommonKey.Pause == crownCommonKey.PauseBackup) ? ColumnState.NORMAL : ColumnState.UPDATE;
                crownCommonKey.LocalState = MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                MobileCrownCommonKeyValue.GetTag(crownCommonKey);
                updateCrownCommonKeys.Add(crownCommonKey);
                if (!grouuids.Contains(crownCommonKey.Groupuuid))
                    grouuids.Add(crownCommonKey.Groupuuid);
            }

            this.UpdateCrownCommonKey(updateCrownCommonKeys, new List<string>(grouuids));
        }
        #endregion

        #region 子链操作
        /// <summary>
        /// Only rows that already have a picture of this type are changed; rows without one are
        /// skipped, unlike in UpdatePicUrl. A row is also skipped when its picture of this type
        /// already equals imageLocation. SingleOrDefault throws if a row holds two pictures of the
        /// same type.
        /// </summary>
        private void UpdatePicFile(CrownCommonKeyPicType picType, String imageLocation)
        {
            IList<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            List<MCrownCommonKey> updateCrownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in crownCommonKeys)
            {
                if (crownCommonKey.PicList != null && crownCommonKey.PicList.Count > 0)
                {
                    if (crownCommonKey.PicList.Find(pc => pc.PicType == picType) != null && ((from pc in crownCommonKey.PicList.Cast<MCrownCommonKeyPic>() where pc.PicType == picType select pc).SingleOrDefault()).Pic == imageLocation)
                    {
                        continue;
                    }
                    MCrownCommonKeyPic crownCommonKeyPic = (from pc in crownCommonKey.PicList.Cast<MCrownCommonKeyPic>() where pc.PicType == picType select pc).SingleOrDefault();
                    if (crownCommonKeyPic == null)
                    {
                        continue;
                    }
                    // A null or empty location clears the picture, and the tag is compared against
                    // the backup as usual.
                    if (string.IsNullOrEmpty(imageLocation))
                    {
                        crownCommonKeyPic.Pic = string.Empty;
                        crownCommonKeyPic.PicTag = (crownCommonKeyPic.Pic == crownCommonKeyPic.PicBackup) ? ColumnState.NORMAL : ColumnState.UPDATE;
                    }
                    else
                    {
                        // The tag compares only the file name with the backup, e.g. a backup
                        // "a.jpg" and a new path ending in "a.jpg" give NORMAL. Pic is then
                        // replaced by whatever CopyPicWithMobileEnabled returns for the local
                        // copy.
                        crownCommonKeyPic.Pic = Path.GetFileName(imageLocation);
                        crownCommonKeyPic.PicTag = (crownCommonKeyPic.Pic == crownCommonKeyPic.PicBackup) ? ColumnState.NORMAL : ColumnState.UPDATE;
                        crownCommonKeyPic.Pic = MyPicUtils.CopyPicWithMobileEnabled(imageLocation, BAccount.GetLocalPath(crownCommonKeyPic.Pic), true);
                    }
                    // Picture changes are validated with ValidateType.All, unlike the pause and
                    // link edits.
                    crownCommonKey.LocalState = MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains, MobileCrownCommonKeyValue.ValidateType.All);
                    MobileCrownCommonKeyValue.GetTag(crownCommonKey);
                    if (!groupuuids.Contains(crownCommonKey.Groupuuid))
                        groupuuids.Add(crownCommonKey.Groupuuid);
                    updateCrownCommonKeys.Add(crownCommonKey);
                }
            }
            UpdateCrownCommonKey(updateCrownCommonKeys, new List<string>(groupuuids));
            // The group tree is updated here again, after UpdateCrownCommonKey has already done so
            // on its worker. This call is posted to the UI thread.
            this.BeginInvoke(new MyDelegate(delegate
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupuuids));
            }), null);
        }
        /// <summary>
        /// A non-empty URL without an HTTP or HTTPS prefix gets HTTP_URL_PROTOCOL prepended. An
        /// empty URL stays empty and is stored as cleared.
        /// </summary>
        private void UpdatePicUrl(CrownCommonKeyPicType picType, String picUrl)
        {
            if (!string.IsNullOrEmpty(picUrl) && !picUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !picUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                picUrl = CpcConstants.HTTP_URL_PROTOCOL + picUrl;
            }


            IList<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            List<MCrownCommonKey> updateCrownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in crownCommonKeys)
            {
                if (crownCommonKey.PicList != null && crownCommonKey.PicList.Count > 0)
                {
                    // Unlike UpdatePicFile, a missing picture of this type is created with a new
                    // uuid and added to the row. This happens only when the row already has at
                    // least one picture.
                    MCrownCommonKeyPic crownCommonKeyPic = crownCommonKey.PicList.Find(delegate(MCrownCommonKeyPic pc) { return pc.PicType == picType; });
                    // The raw input is compared with the stored URL. The stored value is the
                    // output of changeCrownCommonKeywordChainUrl, and the tag uses
                    // MyTools.UrlEqual against the backup instead of plain string equality.
                    if (crownCommonKeyPic == null || !crownCommonKeyPic.PicUrl.Equals(picUrl))
                    {
                        if (crownCommonKeyPic == null)
                        {
                            crownCommonKeyPic = new MCrownCommonKeyPic();
                            crownCommonKeyPic.PicType = picType;
                            crownCommonKeyPic.Extraideauuid = crownCommonKey.Extraideauuid;
                            crownCommonKeyPic.Picuuid = MyTools.NewGuid();
                            crownCommonKey.PicList.Add(crownCommonKeyPic);
                        }
                        crownCommonKeyPic.PicUrl = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(picUrl);
                        crownCommonKeyPic.PicUrlTag = MyTools.UrlEqual(crownCommonKeyPic.PicUrl, crownCommonKeyPic.PicUrlBackup) ? ColumnState.NORMAL : ColumnState.UPDATE;
                        crownCommonKey.LocalState = MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                        MobileCrownCommonKeyValue.GetTag(crownCommonKey);
                        if (!groupuuids.Contains(crownCommonKey.Groupuuid))
                            groupuuids.Add(crownCommonKey.Groupuuid);
                        updateCrownCommonKeys.Add(crownCommonKey);
                    }
                }
            }
            UpdateCrownCommonKey(updateCrownCommonKeys, new List<string>(groupuuids));
        }
        #endregion

        #region 二次创建
        /// <summary>
        /// Header cells and row headers, with index -1, are ignored. Only rows whose C_ID is in
        /// bindingDataKey are looked up, and the account tree then expands to that row's plan and
        /// group.
        /// </summary>
        private void myDGV_CommonKeywords_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            string key = this.myDGV_CommonKeywords["C_ID", e.RowIndex].Value.ToString();
            if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(key))
            {
                MCrownCommonKey curCrownCommonkeyWord = BMobileCrownCommonKey.GetExtraideaByID(this.aDbkey, key);
                if (curCrownCommonkeyWord != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, curCrownCommonkeyWord.Planuuid, curCrownCommonkeyWord.Groupuuid);
                }
            }
        }

        #endregion
    }

}
