/*
 * Keeps a grid of super crown idea records in step with its selection, and runs restore, delete
 * and advanced edits on the selected records. getExtraideauuids maps selected grid rows to uuids
 * through BSuperCrownidea.superCrownIdeaIndexList and stores them in the shared selectedUuids
 * field. The edit area, button states, error list and action methods all read that field. Static
 * BSuperCrownidea state is shared with the rest of the program: bindingDataKey, the index list,
 * FilterEnabled and CurrentFilters. After an action that changes data, the code either reloads the
 * grid through Loading or only redraws it and then calls UpdateButtonState and UpdateTabErrorInfo;
 * control changes are queued with BeginInvoke.
 */
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        #region ISuperCrownideaListView 成员

        /// <summary>
        /// Fills the edit area (status label, picture URL box, picture preview, delete-picture
        /// button, pause combo) for the current selection; a mixed value across several items is
        /// shown as iDifferent.
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // Refreshes the shared selection first, so callers need not have set selectedUuids
            // themselves.
            selectedUuids = getExtraideauuids();
            if (selectedUuids == null || selectedUuids.Count == 0) return;
            bool isPicDifferent = false;
            bool isPauseDifferent = false;
            bool isStatusDifferent = false;
            String description = String.Empty;
            String pic = String.Empty;
            String picUrl = String.Empty;
            bool pause = false;
            OnlineType onlineType = OnlineType.Unknow;
            StatusAll status = StatusAll.News;
            // Reads Pic, PicUrl, Pause, Tag and Status from the cached row of the first selected
            // uuid that has one in bindingDataKey, then stops.
            foreach (String uuid in selectedUuids)
            {
                if (BSuperCrownidea.bindingDataKey.ContainsKey(uuid))
                {
                    DataRow supercrownidea = BSuperCrownidea.bindingDataKey[uuid];
                    pic = supercrownidea["Pic"].ToString();
                    picUrl = supercrownidea["PicUrl"].ToString();
                    pause = MyConvert.ToBool(supercrownidea["Pause"]);
                    // Tag and Status are stored as short values and cast to the OnlineType and
                    // StatusAll enums.
                    onlineType = (OnlineType)MyConvert.ToShort(supercrownidea["Tag"]);
                    status = (StatusAll)MyConvert.ToShort(supercrownidea["Status"]);
                    break;
                }
            }
            /// <remarks>
            /// 由于画面展示项多为判断项中状态值
            /// 此处只需要在展示项不为空的项上赋值
            /// </remarks>
            ///<remarks>为了保证创意选择项只是最后添加的那一个，此处重新获得状态和表区域</remarks>

             MSuperCrownidea extraidea = BSuperCrownidea.GetExtraideaByID(this.aDbkey, selectedUuids[0]);            if (String.IsNullOrEmpty(description)) { description = extraidea.Description; pause = extraidea.Pause; onlineType = extraidea.Tag; status = extraidea.Status; bool hasPic = extraidea.PicList != null && extraidea.PicList.Count > 0; pic = hasPic ? extraidea.PicList[0].Pic : string.Empty; picUrl = hasPic ? extraidea.PicList[0].PicUrl : string.Empty; }//default value
            // By this point the values come from the record of selectedUuids[0], loaded by
            // GetExtraideaByID. The description is still empty at that step, so its default-value
            // block always runs and overwrites the row values. The iDifferent checks are only made
            // when more than one item is selected.
            if (selectedUuids.Count > 1)
            {
                // Each check compares one column against the first item's value over the whole
                // selection; a true result makes the matching control show iDifferent. Example:
                // two items with pause 0 and 1 give isPauseDifferent true.
                isPicDifferent = BSuperCrownidea.isHaveOtherValue(this.aDbkey,
                    ColumnName.ESuperCrownideaPic.PicUrl.ToString(), picUrl, 1,
                    selectedUuids);
                isPauseDifferent = BSuperCrownidea.isHaveOtherValue(this.aDbkey,
                    ColumnName.ESuperCrownidea.Pause.ToString(), MyTools.MyToInt32(pause).ToString(), 1,
                    selectedUuids);
                isStatusDifferent = BSuperCrownidea.isHaveOtherValue(this.aDbkey,
                    ColumnName.ESuperCrownidea.Status.ToString(), MyTools.MyToInt32(status).ToString(), 1,
                    selectedUuids);
            }
            //超级皇冠创意状态
            MyControlDelegate.Control_Text(lbStatus, isStatusDifferent ? iDifferent : ModelService.SuperCrownideaValue.StatusStr(onlineType, MyTools.MyToInt32(status)));
            //超级皇冠创意图片
            MyControlDelegate.Control_Text(tbPicUrl, isPicDifferent ? iDifferent : (picUrl!=null? picUrl : ""));
            // The preview is set on the label's own thread. With several items there is no single
            // picture, so the image, picPath and the delete button are all cleared.
            lbPic.BeginInvoke(new MyDelegate(() =>
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic.BackgroundImage = null;
                    lbPic.Text = iDifferent;
                    this.btDeletePic.Visible = false;
                    picPath = String.Empty;
                    return;
                }
                else if (selectedUuids.Count == 1)
                {
                    // GetLocalPath turns the stored picture name into the local file path; picPath
                    // stays empty when the item has no picture name.
                    lbPic.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(pic));
                    picPath = !String.IsNullOrEmpty(pic) ? BAccount.GetLocalPath(pic) : String.Empty;
                }
                lbPic.Text = String.Empty;
                // The delete-picture button is shown only for a single selection whose first
                // picture entry has a non-empty Pic.
                this.btDeletePic.Visible = (selectedUuids.Count == 1 && extraidea.PicList != null && extraidea.PicList.Count>0&&!String.IsNullOrEmpty(extraidea.PicList[0].Pic)); //创意图片删除按钮

            }));
            //创意暂停投放状态
            this.cbPause.BeginInvoke(new MyDelegate(() =>
            {
                // The combo normally holds two items. A third iDifferent item is added once while
                // the selection is mixed, and it is removed again when the selection becomes
                // uniform.
                if (isPauseDifferent && this.cbPause.Items.Count < 3)
                    this.cbPause.Items.Add(new MyItem() { Value = null, Text = iDifferent });
                else if (!isPauseDifferent && this.cbPause.Items.Count == 3)
                {
                    // Finds the iDifferent entry by its text; the break stops the loop after the
                    // one removal, so indexes are not read after the list shrinks.
                    for (int i = 0; i < this.cbPause.Items.Count; i++)
                    {
                        MyItem item = this.cbPause.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            this.cbPause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                // Shows iDifferent or the text for the shared pause value, after the item list has
                // been adjusted.
                MyControlDelegate.Control_Text(cbPause, isPauseDifferent ? iDifferent : ModelService.ExtraideaValue.PauseStr(pause));
            }));

        }

        /// <summary>
        /// Returns the uuids of the selected rows in ascending row order. Row index n maps to
        /// superCrownIdeaIndexList[n].
        /// </summary>
        public List<string> getExtraideauuids()
        {
            List<string> uuids = new List<string>();
            // When at least as many rows are selected as there are entries, the whole list is
            // copied and returned without a row scan.
            if (myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BSuperCrownidea.superCrownIdeaIndexList.Count)
            {
                return uuids = BSuperCrownidea.superCrownIdeaIndexList.ToList();
            }
            else
            {
                int row = 0;
                // GetNextRow returns the next selected row after the given index, or -1. Starting
                // from -1 finds the first selected row. Setting i to row - 1 makes the loop's i++
                // search again from that row. Example: rows 2 and 5 selected gives 2, then 5, then
                // -1, so the result is [list[2], list[5]].
                for (int i = -1; i < BSuperCrownidea.superCrownIdeaIndexList.Count; i++)
                {
                    row = this.myDGV_superCrownidea.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                    if (row == -1)
                    {
                        break;
                    }
                    uuids.Add(BSuperCrownidea.superCrownIdeaIndexList[row]);
                    i = row - 1;
                }
                return uuids;
            }
        }

        #endregion
        /// <summary>
        /// 表格单元格左键选择
        /// </summary>
        private void myDGV_superCrownidea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            // A click on a different cell while a cell is being edited first drops the edit
            // display, so the edit does not stay shown on the old cell.
            if (myDGV_superCrownidea.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != myDGV_superCrownidea.CurrentCell.ColumnIndex || e.RowIndex != myDGV_superCrownidea.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }
            // Remembers the right-clicked row and refreshes the button states before the context
            // menu is used.
            if (e.Button == MouseButtons.Right)
            {
                rightClickRowIndex = e.RowIndex;
                this.UpdateButtonState();
            }
            // Shift with the left button marks a multi-selection in the MultiSelected flag.
            if ((e.Button == MouseButtons.Left) && ((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                MultiSelected = true;
            }
        }
        /// <summary>
        /// Ends the display of an in-progress cell edit without committing it, and redraws the row
        /// as selected.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (myDGV_superCrownidea.IsCurrentCellDirty)
            {
                // Passing false tells the grid the current cell no longer holds uncommitted
                // changes.
                myDGV_superCrownidea.NotifyCurrentCellDirty(false);
            }
            // Only for a single selection: clearing CurrentCell leaves edit mode. The row is then
            // reselected and redrawn, and the same cell is made current again so the caret
            // position is kept.
            if (selectedUuids.Count == 1)
            {
                int row = myDGV_superCrownidea.CurrentCell.RowIndex;
                DataGridViewCell CurrentCell = myDGV_superCrownidea.CurrentCell;
                myDGV_superCrownidea.CurrentCell = null;
                myDGV_superCrownidea.Rows[row].Selected = true;
                myDGV_superCrownidea.Refresh();
                myDGV_superCrownidea.CurrentCell = CurrentCell;
            }

        }

        /// <summary>
        /// Syncs the filter UI, the error list and the delete, restore and delete-shadow buttons
        /// with the current selection.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            Boolean aDel = false,
            aRecover = false;
            // Filter row visibility and the button caption follow the shared FilterEnabled flag,
            // matching btFilter_Click.
            this.myDGV_superCrownidea.SetFilter(BSuperCrownidea.FilterEnabled);
            this.btFilter.Text = BSuperCrownidea.FilterEnabled ? "隐藏筛选" : "筛选";
            foreach (DataGridViewColumn column in this.myDGV_superCrownidea.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell headerCell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                // A header shows the filtered mark only while CurrentFilters holds a filter under
                // that column's name.
                if (headerCell != null) { headerCell.Filtered = BSuperCrownidea.CurrentFilters.ContainsKey(column.Name); }
            }


            // Used as a set of the online types present in the selection; each value is always 1.
            Dictionary<OnlineType, int> selectedOnlineTypes = new Dictionary<OnlineType, int>();


            // The error list is rebuilt from scratch. Code 0 is skipped, so only non-zero local
            // state codes of the selected items are listed.
            myErrorMessagecs_content.ListMessageClear();
            HashSet<int> codes = BSuperCrownidea.isHaveOtherLocalState(this.aDbkey, this.selectedUuids);
            foreach (int code in codes)
            {
                if (code != 0)
                {
                    myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)code);
                }
            }

            // Each of the four tags is checked separately, so a mixed selection can enable both
            // buttons. Example: Online plus Delete items turn on both delete and restore.
            if (BSuperCrownidea.isHaveTag(this.aDbkey, OnlineType.Online, this.selectedUuids))
            {
                selectedOnlineTypes.Add(OnlineType.Online, 1);
            }
            if (BSuperCrownidea.isHaveTag(this.aDbkey, OnlineType.News, this.selectedUuids))
            {
                selectedOnlineTypes.Add(OnlineType.News, 1);
            }
            if (BSuperCrownidea.isHaveTag(this.aDbkey, OnlineType.OnlineMidify, this.selectedUuids))
            {
                selectedOnlineTypes.Add(OnlineType.OnlineMidify, 1);
            }
            if (BSuperCrownidea.isHaveTag(this.aDbkey, OnlineType.Delete, this.selectedUuids))
            {
                selectedOnlineTypes.Add(OnlineType.Delete, 1);
            }

            // Online allows delete only; News and OnlineMidify allow delete and restore; Delete
            // allows restore only. Unknow enables nothing.
            foreach (OnlineType onlineType in selectedOnlineTypes.Keys)
            {
                switch (onlineType)
                {
                    case OnlineType.Online:
                        aDel = true;
                        break;
                    case OnlineType.News:
                    case OnlineType.OnlineMidify:
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.Delete:
                        aRecover = true;
                        break;
                    case OnlineType.Unknow:
                    default:
                        break;
                }
            }
            // HaveShadow is evaluated before the queued UI update, and delete-shadow is enabled
            // only when delete is also allowed.
            bool aHaveShadow = HaveShadow();
            // All button changes and the error-list redraw run together on the control's thread.
            this.BeginInvoke(new MyDelegate(() =>
            {
                this.btDel.Enabled = aDel;
                this.btRestore.Enabled = aRecover;
                this.btDeleteShadow.Enabled = aDel && aHaveShadow;
                myErrorMessagecs_content.RefreshErrorMessage();
            }
            ));

        }
        /// <summary>
        /// 选择显示表头
        /// </summary>
        private void myButton1_Click(object sender, EventArgs e)
        {
            //弹出菜单
            contextMenuStrip1.Show(this, new Point((this.myButton1.Location.X + this.myButton1.Width - contextMenuStrip1.Width), this.myButton1.Location.Y + this.myButton1.Height));
        }
        /// <summary>
        /// 即时写报表表项
        /// </summary>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Column visibility is saved every time the menu closes, so each toggle is kept at
            // once.
            Common.SaveDataGridViewSettings(this.myDGV_superCrownidea, this.contextMenuStrip1);
            // Cancelling a close caused by an item click keeps the menu open, so several columns
            // can be toggled in one go.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                e.Cancel = true;
        }
        /// <summary>
        /// 战报表项目控制
        /// </summary>
        public bool ReportVisible
        {
            // Only columns listed in Common.ReportColumns are affected. A menu item is added only
            // when a hidden column becomes visible, so showing it twice does not add a duplicate.
            // Hiding always removes the item.
            set
            {
                foreach (DataGridViewColumn column in this.myDGV_superCrownidea.Columns)
                {
                    if (Common.ReportColumns.Contains(column.Name))
                    {
                        if (value && !column.Visible)
                        {
                            column.Visible = value;
                            Common.AddContextReportItem(column, this.contextMenuStrip1, this.myDGV_superCrownidea);
                        }
                        else if (!value)
                        {
                            column.Visible = value;
                            Common.RemoveContextReportItem(column, contextMenuStrip1);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 增加超级皇创意（支持分次增加）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btAdd_Click(object sender, EventArgs e)
        {
            //弹出新建超级皇创意的表格
            MySuperextraideaAdds superextraideaAdd = new MySuperextraideaAdds();

            // The add dialog is modal; this handler does not reload the grid afterwards.
            superextraideaAdd.ShowDialog(this);
        }
        /// <summary>
        /// 高级编辑：文字替换
        /// </summary>
        public void SeniorEditorReplace()
        {
            // An empty selection shows a notice and no dialog.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                MyMessageDialog delTip = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                delTip.Show(this);
                return;
            }

            MyTextReplace sup = new MyTextReplace(this.selectedUuids, supercrownideaTextReplace);
            if (sup.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                // IsCopy means the dialog created new items, which needs a full reload. Otherwise
                // the changed rows are only redrawn and the buttons refreshed; the tab error count
                // is updated in both cases.
                if (sup.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.Refresh();
                    this.UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }
        /// <summary>
        /// 高级编辑：前后缀
        /// </summary>
        public void SeniorEditorPreSuffix()
        {

            // Unlike the replace command, an empty selection returns silently here.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyPreSuffix sup = new MyPreSuffix(this.selectedUuids, supercrownideaAddFix);
            if (sup.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (sup.IsCopy)
                {
                    this.Loading();
                }
                else
                {
                    this.Refresh();
                    this.UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }

        }
        /// <summary>
        /// 鼠标单击事件——》Url替换功能
        /// </summary>
        public void SeniorEditorUrl()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            // After a confirmed URL change, the edit area, tab error count and buttons are
            // refreshed without reloading the grid.
            MyAdvancedUrl urlReplace = new MyAdvancedUrl(this.selectedUuids, supercrownideaAdvanceUrl);
            if (urlReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                SetTableEditAreaAfterSelectChange();
                UpdateTabErrorInfo();
                UpdateButtonState();
            }
        }
        /// <summary>
        /// 高级编辑：文字编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btReplace_Click(object sender, EventArgs e)
        {
            SeniorEditorReplace();
        }
        /// <summary>
        /// 高级编辑：前后缀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btPreSuf_Click(object sender, EventArgs e)
        {
            SeniorEditorPreSuffix();
        }
        /// <summary>
        /// 高级编辑：Url
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void btUrl_Click(object sender, EventArgs e)
        {
            SeniorEditorUrl();
        }

        /// <summary>
        /// Asks for confirmation, then returns records from their tag state to the online state.
        /// The dialog is shown before the selection is checked, so it appears even with nothing
        /// selected.
        /// </summary>
        public void SupercrownideaRestore()
        {
            MyMessageDialog descriptionMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != descriptionMessageDialog.ShowDialog())
            {
                return;
            }
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                return;
            }
            #region 数据库操作
            String[] uuids = this.selectedUuids.ToArray();

            // The sort list is reset to LocalState descending, which later loads use.
            if (this.sqlSorts == null)
            {
                this.sqlSorts = new List<SqlSort>();
            }
            sqlSorts.Clear();
            sqlSorts.Add(new SqlSort() { ColumnName = EExtraidea.LocalState.ToString(), Order = RENNOTIA.Model.Order.DESC });

            // Selections larger than MaxCountShowMessage run inside a modal progress dialog;
            // smaller ones run directly.
            if (uuids.Length > MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("超级皇冠创意还原中...", () =>
                {
                    SupercrownideaRestore(uuids);
                });

                this.iShowStateProgress.ShowDialog();
            }
            else
            {
                SupercrownideaRestore(uuids);
            }
            #endregion

            // IsRecovLoading is true when the restore removed rows (any new or unknown item), and
            // the grid is then reloaded; otherwise it is only redrawn.
            if (this.IsRecovLoading)
            {
                this.Loading();
            }
            else
            {
                this.UpdateTabErrorInfo();
                this.myDGV_superCrownidea.Refresh();
                this.SetSupercrownideaControlInfo();
            }
        }
        /// <summary>
        /// Restores each loaded record according to its tag and then writes all changes in batches.
        /// Records tagged Online match no case and are left unchanged.
        /// </summary>
        private void SupercrownideaRestore(String[] uuids)
        {
            // grpUuids collects the group of every loaded record, so each touched group's node is
            // refreshed at the end.
            IList<MSuperCrownidea> extraideas = BSuperCrownidea.GetListRestoreByIndex(this.aDbkey, uuids);
            List<MSuperCrownidea> updates = new List<MSuperCrownidea>();
            List<String> oldOnlineTypeNewsUuids = new List<String>();
            DateTime now = DateTime.Now;
            HashSet<String> grpUuids = new HashSet<String>();
            foreach (MSuperCrownidea item in extraideas)
            {
                grpUuids.Add(item.Groupuuid);
            }
            List<String> groupGuids = new List<String>();
            foreach (MSuperCrownidea extraidea in extraideas)
            {
                // Modified or deleted items get back their backed-up description, pause, first
                // picture and all subchain names and URLs. Every column tag is reset to Normal and
                // the record is marked Online.
                switch (extraidea.Tag)
                {
                    case OnlineType.OnlineMidify:
                    case OnlineType.Delete:
                        #region 修改项还原 删除项还原
                        extraidea.Description = extraidea.DescriptionBackup;
                        extraidea.DescriptionTag = ColumnState.Normal;

                        extraidea.Pause = extraidea.PauseBackup;
                        extraidea.PauseTag = ColumnState.Normal;
                        // Only the first picture entry is restored.
                        if (extraidea.PicList != null && extraidea.PicList.Count > 0)
                        {
                            extraidea.PicList[0].Pic = extraidea.PicList[0].PicBackup;
                            extraidea.PicList[0].PicTag = ColumnState.Normal;
                            extraidea.PicList[0].PicUrl = extraidea.PicList[0].PicUrlBackup;
                            extraidea.PicList[0].PicUrlTag = ColumnState.Normal;
                        }
                        if (extraidea.SubchainList != null && extraidea.SubchainList.Count > 0)
                        {
                            foreach (MSuperCrownideaSubchain item in extraidea.SubchainList)
                            {
                                item.Name = item.NameBackup;
                                item.NameTag = ColumnState.Normal;
                                item.Url = item.UrlBackup;
                                item.UrlTag = ColumnState.Normal;
                            }
                        }
                        extraidea.Tag = OnlineType.Online;
                        extraidea.UpdateTime = now;
                        // LocalState is recomputed from the restored values and the account's
                        // domains, so error codes match the restored content.
                        extraidea.LocalState = ModelService.SuperCrownideaValue.ValidatePC(extraidea, BAccount.CurrentAccount.domains);
                        updates.Add(extraidea);
                        // The cached row is dropped under a lock on the shared dictionary, so it
                        // is read fresh from the database on the next lookup.
                        lock (BSuperCrownidea.bindingDataKey)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(extraidea.Extraideauuid);
                        }
                        // This assignment sees only the new items found so far; a later News or
                        // Unknow item sets the flag to true again.
                        this.IsRecovLoading = oldOnlineTypeNewsUuids.Count > 0;
                        #endregion
                        break;
                    // New or unknown items have no backup to return to, so they are queued for
                    // deletion and their groups for revalidation.
                    case OnlineType.Unknow:
                    case OnlineType.News:
                        #region 新增项还原
                        oldOnlineTypeNewsUuids.Add(extraidea.Extraideauuid);
                        groupGuids.Add(extraidea.Groupuuid);
                        this.IsRecovLoading = true;

                        #endregion

                        break;
                }
            }
            // Deletion runs before the update and the validation; DataValidation then covers only
            // the groups that lost new items.
            BSuperCrownidea.DeleteById(this.aDbkey, oldOnlineTypeNewsUuids.ToArray());
            BSuperCrownidea.Update(this.aDbkey, updates);
            BSuperCrownidea.DataValidation(aDbkey, groupGuids.ToArray());
            // The account tree refresh for every touched group is queued on this control's thread.
            this.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid,
                new List<String>(grpUuids));
            }));
        }
        /// <summary>
        /// 超级皇冠创意还原
        /// </summary>
        internal void btRestore_Click(object sender, EventArgs e)
        {
            SupercrownideaRestore();
        }
        /// <summary>
        /// Always runs CommitSelectedExtraideas inside the progress dialog after confirmation.
        /// IsDeleteLoading, set by that work, chooses between a full reload and a redraw.
        /// </summary>
        public void SupercrownideaDelete()
        {
            MyMessageDialog descriptionMessageDialog = new MyMessageDialog(AppErrors.MySupercrownidea_DeleteSupercrownidea_Title, string.Format(AppErrors.MyMain_IsDeleteAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != descriptionMessageDialog.ShowDialog())
            {
                return;
            }

            this.iShowStateProgress = new ShowStateProgress("超级皇冠创意删除中...", () =>
            {
                CommitSelectedExtraideas();
            });

            this.iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                this.Loading();
            }
            else
            {
                this.myDGV_superCrownidea.Refresh();
                this.UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Reapplies the selection to the edit area and to the selected/total count label. Example:
        /// 3 of 120 rows selected shows "3/120".
        /// </summary>
        private void SetSupercrownideaControlInfo()
        {
            selectedUuids = getExtraideauuids();
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                this.SetTableEditAreaAfterSelectChange();
            }
            else
            {
                // With nothing selected the edit fields are cleared and the whole edit panel is
                // disabled.
                this.ShowNullInfo(String.Empty);
                panel_edit.Enabled = false;
            }
            if (BSuperCrownidea.superCrownIdeaIndexList != null)
            {
                lbCount.Text = this.myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected).ToString() + "/" + BSuperCrownidea.superCrownIdeaIndexList.Count.ToString();
            }
            UpdateButtonState();
        }

        /// <summary>
        /// Pushes the number of items with a non-Normal error state to the tab bar.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                // The key is rebuilt from the current user's account ID on each call. The earlier
                // key is kept only when no user is logged in, and the method returns if there is
                // none.
                aDbkey = new DBKey()
                {
                    Type = DBType.MY_PC,
                    Key = BUser.CurrentUser.AccountID.ToString()
                };
            }
            if (aDbkey == null)
            {
                return;
            }

            // The count is taken and applied on the tab bar's thread.
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {//错误个数
                MyApplication.C_TabBar.UpdateTabError(TabItem.PCSuperCrownidea, BSuperCrownidea.isHaveOtherLocalState(aDbkey, ErrorCode.Normal));
            }));
        }

        internal void btDel_Click(object sender, EventArgs e)
        {
            SupercrownideaDelete();
        }

        private void btFilter_Click(object sender, EventArgs e)
        {
            // Toggles the shared flag and applies it directly; UpdateButtonState reapplies the
            // same flag later.
            BSuperCrownidea.FilterEnabled = !BSuperCrownidea.FilterEnabled;
            this.myDGV_superCrownidea.SetFilter(BSuperCrownidea.FilterEnabled);
            this.btFilter.Text = BSuperCrownidea.FilterEnabled ? "隐藏筛选" : "筛选";
        }

        /// <summary>
        /// Adds the filters from the header filter event, refreshes the filter tabs and the header
        /// mark, and then starts a reload.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            BSuperCrownidea.AddFilters(fe.ExcuteFilter);//添加过滤器
            // The tab list and header mark are only updated when a header cell is current.
            if (curHeaderCell != null)
            {
                Boolean isFiltered = false;
                SetSearchTabListFilters(BSuperCrownidea.CurrentFilters);
                UpdateSearchAndFilterTabs();
                // The header counts as filtered if any of its new filter keys survived in
                // CurrentFilters; SetSearchTabListFilters may have removed some of them beyond the
                // sixth.
                foreach (KeyValuePair<String, BaseFilter> kvp in fe.ExcuteFilter)
                {
                    if (BSuperCrownidea.CurrentFilters.ContainsKey(kvp.Key))
                    {
                        isFiltered = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = isFiltered;
            }
            // A due time of 0 and a period of -1 make the timer fire once right away with no
            // repeat.
            runWorkerAsyncTimer.Change(0, -1);//立即执行窗口加载
        }


        /// <summary>
        /// Shows at most six filters as tabs and drops any filter beyond the sixth from
        /// CurrentFilters.
        /// </summary>
        private void SetSearchTabListFilters(Dictionary<String, BaseFilter> filters)
        {
            // An empty dictionary clears all tabs; nothing else is done.
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<String> removeFilterNameList = new List<string>();
            Dictionary<String, String> forShow = new Dictionary<string, string>();
            int i = 0;
            // Every filter key must exist in columnHeaderNameTextDic, or the indexer throws.
            // Filters with the same header text keep only the first condition shown.
            foreach (KeyValuePair<String, BaseFilter> kvp in filters)
            {
                String filterName = columnHeaderNameTextDic[kvp.Key];//列名
                String showText = kvp.Value.FilterShowText;//筛选条件
                // From the seventh filter on, each extra filter is queued for removal and the
                // over-limit notice is shown once per extra filter.
                if (i >= 6)
                {
                    removeFilterNameList.Add(kvp.Key);//删除键名
                    FilterMoreTip filterMoreTip = new FilterMoreTip();
                    filterMoreTip.ShowDialog();
                }
                else if (!forShow.ContainsKey(filterName))
                {
                    forShow.Add(filterName, showText);
                }
                i++;
            }
            // Removal happens after the loop because the passed dictionary is CurrentFilters
            // itself when called from SetFilter, and changing it while enumerating would throw.
            foreach (String name in removeFilterNameList)
            {
                if (BSuperCrownidea.CurrentFilters.ContainsKey(name))
                {
                    BSuperCrownidea.CurrentFilters.Remove(name);
                }
            }
            // The tab list gets header names mapped to their condition text.
            tabSearchListControl1.UpdateFilters(forShow);
        }
        public void UpdateSearchAndFilterTabs()
        {
            // The tab controls are rebuilt on the tab list's own thread.
            tabSearchListControl1.BeginInvoke(new MyDelegate(() => { tabSearchListControl1.UpdateSearchTabControls(); }));
        }
    }
}
