/*
 * Drives the super crown idea list tab: it keeps the grid selection, the edit panel, the toolbar
 * buttons and the tab's error badge in step with the rows stored through BSuperCrownidea. Each
 * selection change collects the selected uuids into selectedUuids, fills the edit panel from the
 * first selected item, and shows the "different" marker where the selection holds mixed values.
 * UpdateButtonState then uses the same uuids to enable delete, restore and shadow delete. Restore,
 * delete and shadow delete write to the store through BSuperCrownidea and then either reload the
 * whole grid or only repaint it. Longer runs go through a modal ShowStateProgress dialog.
 */
using log4net;
using Melrorix.Language;
using Melrorix.MyClass;
using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// Rebuilds selectedUuids and the panel after any change of grid selection. A Shift+click
        /// range can select many rows at once, so that path runs the slower work inside a progress
        /// dialog. A plain click runs it inline.
        /// </summary>
        private void myDGV_superCrownidea_SelectionChanged(object sender, EventArgs e)
        {
            // selectedUuids is emptied before the rebuild, so a failure further down leaves an
            // empty selection rather than a stale one.
            if (selectedUuids == null) selectedUuids = new List<string>();
            selectedUuids.Clear();

            // The counter reads "selected/total". For example, 3 selected rows out of 120 indexed
            // items shows "3/120".
            lbCount.Text = string.Format("{0}/{1}", myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected), BSuperCrownidea.superCrownIdeaIndexList.Count);
            if (MultiSelected)
            {
                this.iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", delegate()
                {
                    SetTableEditAreaAfterSelectChange();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetTableEditAreaAfterSelectChange();
                UpdateButtonState();
            }
            // The flag set in CellMouseDown applies to a single selection change only, so it is
            // cleared here whatever path was taken.
            this.MultiSelected = false;
        }

        /// <summary>
        /// 选择行响应 初始化编辑区
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // Reads the selection again from the grid rather than trusting the caller, because
            // other methods in this class call this method directly after editing data.
            this.selectedUuids = this.getExtraideauuids();

            // With nothing selected, the edit panel keeps whatever it showed before.
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                return;
            }

            //设置编辑区
            bool isPicDifferent = false;
            bool isPauseDifferent = false;
            bool isStatusDifferent = false;
            string desc = string.Empty;
            string pic = string.Empty;
            string picUrl = string.Empty;
            bool pause = false;

            OnlineType onlineType = OnlineType.NOT_SYNC;
            StatusAll status = StatusAll.子状态未知_体检未审核;

            // Takes its values from the first selected uuid that has a cached DataRow in
            // bindingDataKey. Uuids that are not cached are skipped.
            foreach (var item in selectedUuids)
            {
                if (BSuperCrownidea.bindingDataKey.ContainsKey(item))
                {
                    DataRow dr = BSuperCrownidea.bindingDataKey[item];
                    pic = dr["Pic"].ToString();
                    picUrl = dr["PicUrl"].ToString();
                    pause = RENNOTIA.Common.MyConvert.ToBool(dr["Pause"]);
                    onlineType = (OnlineType)(RENNOTIA.Common.MyConvert.ToShort(dr["Tag"]));
                    status = (StatusAll)(RENNOTIA.Common.MyConvert.ToShort(dr["Status"]));
                    break;
                }
            }
            //判断创意其它状态
            MSuperCrownidea extraidea = BSuperCrownidea.GetExtraideaByID(aDbkey, selectedUuids[0]);
            // desc is still empty at this point, so this branch always runs. The values read from
            // the database through the first selected uuid replace the row values. Picture values
            // are blank when PicList has no element.
            if (desc.Equals(string.Empty))
            {
                desc = extraidea.Description;
                pause = extraidea.Pause;
                onlineType = extraidea.Tag;
                status = extraidea.Status;
                pic = (extraidea.PicList != null && extraidea.PicList.Count > 0) ? extraidea.PicList[0].Pic : string.Empty;
                picUrl = (extraidea.PicList != null && extraidea.PicList.Count > 0) ? extraidea.PicList[0].PicUrl : string.Empty;
            }
            //获取 异构
            if (selectedUuids.Count > 1)
            {
                isPicDifferent = BSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaPic.PicUrl.ToString(), picUrl, 1, this.selectedUuids);
                isPauseDifferent = BSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Pause.ToString(), RENNOTIA.Common.MyTools.MyToInt32(pause).ToString(), 1, this.selectedUuids);
                isStatusDifferent = BSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Status.ToString(), RENNOTIA.Common.MyTools.MyToInt32(status).ToString(), 1, this.selectedUuids);
            }

            // A mixed status shows the "different" marker. Otherwise the label is built from both
            // the online tag and the status code.
            MyControlDelegate.Control_Text(lbStatus, isStatusDifferent ? iDifferent : SuperCrownideaValue.StatusStr(onlineType, RENNOTIA.Common.MyTools.MyToInt32(status)));
            MyControlDelegate.Control_Text(tbPicUrl, isPicDifferent ? iDifferent : (picUrl ?? ""));
            // The link to open the picture URL works only for a single, non-blank URL. It is
            // disabled for the marker text or for a blank value.
            MyControlDelegate.Control_Enabled(lb_PicUrlRedirect, tbPicUrl.Text != iDifferent && !string.IsNullOrEmpty(tbPicUrl.Text.Trim()));

            // The picture and combo updates are queued with BeginInvoke so they run on the thread
            // that owns those controls.
            lbPic.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                // A multi-row selection never shows one item's image. It clears the preview, hides
                // the delete-picture button and clears picPath.
                if (this.selectedUuids.Count > 1)
                {
                    lbPic.BackgroundImage = null;
                    lbPic.Text = iDifferent;
                    btDeletePic.Visible = false;
                    picPath = string.Empty;
                    return;
                }
                else if (this.selectedUuids.Count == 1)
                {
                    lbPic.BackgroundImage = RENNOTIA.Common.MyPicUtils.GetImage(BAccount.GetLocalPath(pic));
                    picPath = (!string.IsNullOrEmpty(pic)) ? (BAccount.GetLocalPath(pic)) : (string.Empty);
                }
                lbPic.Text = String.Empty;
                // The delete-picture button needs exactly one selected item whose stored first
                // picture entry has a non-empty Pic.
                btDeletePic.Visible = this.selectedUuids.Count == 1 && extraidea.PicList != null && extraidea.PicList.Count > 0 && !string.IsNullOrEmpty(extraidea.PicList[0].Pic);
            }));

            cbPause.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                // cbPause holds its normal options plus, while the selection is mixed, one extra
                // item with Value -1. The count check of 3 keeps that item from being added twice,
                // and lets it be removed once the selection is uniform again.
                if (isPauseDifferent && cbPause.Items.Count < 3)
                {
                    cbPause.Items.Add(new MyItem() { Value = -1, Text = iDifferent });
                }
                else if (!isPauseDifferent && cbPause.Items.Count == 3)
                {
                    for (int i = 0; i < cbPause.Items.Count; i++)
                    {
                        MyItem item = (MyItem)cbPause.Items[i];
                        if (item.Text == iDifferent)
                        {
                            cbPause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                // The displayed text is either the marker or the pause option text for the
                // reference value.
                MyControlDelegate.Control_Text(cbPause, isPauseDifferent ? iDifferent : ExtraideaValue.PauseStr(pause));
            }));
        }

        /// <summary>
        /// 获取选择的创意集合
        /// </summary>
        /// <returns></returns>
        public List<string> getExtraideauuids()
        {
            // Maps the selected grid rows to uuids by position in superCrownIdeaIndexList. This
            // assumes row index N of the grid matches entry N of that list.
            List<string> list = new List<string>();

            // When every row is selected, the whole index list is copied without walking the rows.
            if (myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected) >= RENNOTIA.Bll.BSuperCrownidea.superCrownIdeaIndexList.Count)
            {
                return list = RENNOTIA.Bll.BSuperCrownidea.superCrownIdeaIndexList.ToList();
            }

            int nextRowIndex = 0;
            // GetNextRow(i) returns the first selected row after i. Setting i to nextRowIndex - 1
            // makes the loop's i++ land on that row, so the next search starts just past it. For
            // example, with rows 2 and 5 selected: -1 finds 2, 2 finds 5, and 5 returns -1, which
            // ends the loop.
            for (int i = -1; i < RENNOTIA.Bll.BSuperCrownidea.superCrownIdeaIndexList.Count; i++)
            {
                nextRowIndex = myDGV_superCrownidea.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (nextRowIndex == -1)
                {
                    break;
                }
                list.Add(RENNOTIA.Bll.BSuperCrownidea.superCrownIdeaIndexList[nextRowIndex]);
                i = nextRowIndex - 1;
            }
            return list;
        }

        private void myDGV_superCrownidea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            // Pressing on a different cell while one is being edited restores the grid view, so
            // the edited cell does not keep a stale display.
            if (myDGV_superCrownidea.IsCurrentCellInEditMode)
            {
                if (e.ColumnIndex != myDGV_superCrownidea.CurrentCell.ColumnIndex || e.RowIndex != myDGV_superCrownidea.CurrentCell.RowIndex)
                {
                    recoverDispalyAfterEdit();
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                // The row under a right click is kept for the context actions, and the buttons are
                // recomputed.
                rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }

            //Shift+左键
            if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                MultiSelected = true;
            }
        }

        /// <summary>
        /// 编辑结束后 还原grid中的视图数据
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (myDGV_superCrownidea.IsCurrentCellDirty)
            {
                // Clears the grid's pending-change flag on the current cell.
                this.myDGV_superCrownidea.NotifyCurrentCellDirty(false);
            }
            // Clearing CurrentCell ends edit mode. The row is then selected again, repainted, and
            // the same cell made current, so the single selection and the focus survive the edit.
            if (this.selectedUuids.Count == 1)
            {
                int curRowIndex = myDGV_superCrownidea.CurrentCell.RowIndex;
                var cell = myDGV_superCrownidea.CurrentCell;
                myDGV_superCrownidea.CurrentCell = null;

                myDGV_superCrownidea.Rows[curRowIndex].Selected = true;
                myDGV_superCrownidea.Refresh();
                myDGV_superCrownidea.CurrentCell = cell;
            }
        }

        /// <summary>
        /// Recomputes filter glyphs, the error list and the enabled state of the delete,
        /// shadow-delete and restore buttons from the current selectedUuids. The button changes are
        /// queued to the UI thread at the end.
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            bool aDel = false, aHaveShadow = false, aRecover = false;
            // A header shows the filtered glyph only when BSuperCrownidea.CurrentFilters has an
            // entry under that column's name.
            foreach (DataGridViewColumn dgvc in myDGV_superCrownidea.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell filterColumnHeader = dgvc.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (filterColumnHeader != null)
                {
                    filterColumnHeader.Filtered = BSuperCrownidea.CurrentFilters.ContainsKey(dgvc.Name);
                }
            }

            {
                //副状态统计
                Dictionary<OnlineType, int> dicTag = new Dictionary<OnlineType, int>();
                this.myErrorMessagecs_content.ListMessageClear();
                // Gathers the distinct local states of the selection. Each non-zero state is shown
                // as an ErrorCode, and 0 is treated as no error.
                HashSet<int> lstLocalState = BSuperCrownidea.isHaveOtherLocalState(aDbkey, this.selectedUuids);
                foreach (int localState in lstLocalState)
                {
                    if (localState != 0)
                    {
                        this.myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)localState);
                    }
                }
                // dicTag is used as a set of the online tags present among the selected items. Its
                // value 1 is never read.
                if (BSuperCrownidea.isHaveTag(aDbkey, OnlineType.ON_LINE, this.selectedUuids))
                {
                    dicTag.Add(OnlineType.ON_LINE, 1);
                }
                if (BSuperCrownidea.isHaveTag(aDbkey, OnlineType.NEED_ADD, this.selectedUuids))
                {
                    dicTag.Add(OnlineType.NEED_ADD, 1);
                }
                if (BSuperCrownidea.isHaveTag(aDbkey, OnlineType.NEED_UPDATE, this.selectedUuids))
                {
                    dicTag.Add(OnlineType.NEED_UPDATE, 1);
                }
                if (BSuperCrownidea.isHaveTag(aDbkey, OnlineType.NEED_DELETE, this.selectedUuids))
                {
                    dicTag.Add(OnlineType.NEED_DELETE, 1);
                }

                //是否有影子创意
                {
                    if (aHaveShadow == false)
                    {
                        // The selected items' ExtraideaIds are checked for existing shadow
                        // records. Any match enables shadow delete, together with delete.
                        List<MSuperCrownidea> extraideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
                        string[] extraIds = extraideas.Select(i => i.ExtraideaId.ToString()).ToArray();
                        if (BSuperCrownidea.isHaveShadow(aDbkey, extraIds))
                        {
                            aHaveShadow = true;
                        }
                    }
                }

                // Tag-to-action rules: ON_LINE allows delete only, NEED_ADD or NEED_UPDATE allow
                // delete and restore, and NEED_DELETE allows restore only. For example, a
                // selection whose rows are all NEED_DELETE enables only the restore button.
                foreach (OnlineType item in dicTag.Keys)
                {
                    switch (item)
                    {
                        case OnlineType.ON_LINE:
                            aDel = true;
                            break;
                        case OnlineType.NEED_ADD:
                        case OnlineType.NEED_UPDATE:
                            aDel = true;
                            aRecover = true;
                            break;
                        case OnlineType.NEED_DELETE:
                            aRecover = true;
                            break;
                        case OnlineType.NOT_SYNC:
                            break;
                    }
                }
                this.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    btDel.Enabled = aDel;
                    // Shadow delete needs both a deletable item and at least one shadow.
                    btDeleteShadow.Enabled = aDel && aHaveShadow == true;
                    btRestore.Enabled = aRecover;
                    //显示错误状态
                    myErrorMessagecs_content.RefreshErrorMessage();
                }));

            }
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            // Drops the column menu below the button, right-aligned with it: x is the button's
            // right edge minus the menu width, and y is the button's bottom edge.
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Column settings are saved each time the menu closes for any reason.
            Melrorix.Windows.MyClass.Common.SaveDataGridViewSettings(this.myDGV_superCrownidea, this.contextMenuStrip1);
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                // Closing is cancelled when an item is clicked, so the user can toggle several
                // columns without reopening the menu.
                e.Cancel = true;
            }
        }

        #region GridView列设置

        /// <summary>
        /// Write-only switch for the report columns, the columns named in Common.ReportColumns.
        /// Other columns are untouched.
        /// </summary>
        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn item in myDGV_superCrownidea.Columns)
                {
                    if (Melrorix.Windows.MyClass.Common.ReportColumns.Contains(item.Name))
                    {
                        // Showing acts only on hidden report columns: it makes them visible and
                        // adds their menu item. Columns already visible are left alone.
                        if (value && !item.Visible)
                        {
                            item.Visible = value;
                            Melrorix.Windows.MyClass.Common.AddContextReportItem(item, contextMenuStrip1, myDGV_superCrownidea);
                        }
                        else if (false == value)
                        {
                            item.Visible = value;
                            Melrorix.Windows.MyClass.Common.RemoveContextReportItem(item, contextMenuStrip1);
                        }
                    }
                }
            }
        }

        #endregion

        private void btAdd_Click(object sender, EventArgs e)
        {
            MySuperextraideaAdds f = new MySuperextraideaAdds();
            f.ShowDialog(this);
        }

        /// <summary>
        /// Opens the text replace dialog for the current selection. After OK, a copy result reloads
        /// the grid. An in-place edit only repaints and recomputes the buttons. The tab error count
        /// is refreshed in both cases.
        /// </summary>
        public void SeniorEditorReplace()
        {
            // Unlike the prefix/suffix and URL editors, this one tells the user when there is
            // nothing selected.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                dialog.Show(this);
                return;
            }
            MyTextReplace mr = new MyTextReplace(selectedUuids, supercrownideaTextReplace);

            if (mr.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (mr.IsCopy == true)
                {
                    Loading();
                }
                else
                {
                    this.Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// Same flow as the replace editor, but with the prefix/suffix dialog. It returns without
        /// any message when nothing is selected.
        /// </summary>
        public void SeniorEditorPreSuffix()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }

            MyPreSuffix mr = new MyPreSuffix(selectedUuids, supercrownideaAddFix);

            if (mr.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                if (mr.IsCopy == true)
                {
                    Loading();
                }
                else
                {
                    this.Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// After a URL edit the rows stay in place, so only the edit panel, error count and buttons
        /// are refreshed.
        /// </summary>
        public void SeniorEditorUrl()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyAdvancedUrl am = new MyAdvancedUrl(selectedUuids, supercrownideaAdvanceUrl);

            if (am.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                SetTableEditAreaAfterSelectChange();
                UpdateTabErrorInfo();
                UpdateButtonState();
            }
        }

        private void btReplace_Click(object sender, EventArgs e)
        {
            SeniorEditorReplace();
        }

        private void btPreSuf_Click(object sender, EventArgs e)
        {
            SeniorEditorPreSuffix();
        }

        private void btUrl_Click(object sender, EventArgs e)
        {
            SeniorEditorUrl();
        }

        /// <summary>
        /// 超级皇冠创意还原
        /// </summary>
        public void SupercrownideaRestore()
        {

            // The user must confirm before anything runs. Cancelling leaves all data as it was.
            MyMessageDialog md = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (md.ShowDialog() != DialogResult.OK)
                return;

            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            // The selection is copied into an array so the batch works on a fixed set of uuids.
            var uuids = selectedUuids.ToArray();

            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
            }
            // sqlSorts is reset to a single sort, Level descending, before the batch runs.
            sqlSorts.Clear();
            sqlSorts.Add(new SqlSort()
            {
                ColumnName = EExtraidea.Level.ToString(),
                Order = Order.DESC
            });
            // Only batches larger than MaxCountShowMessage get the progress dialog. Smaller ones
            // run inline.
            if (uuids.Length > MaxCountShowMessage)
            {
                this.iShowStateProgress = new ShowStateProgress("超级皇冠创意还原中...", delegate()
                {
                    SupercrownideaRestore(uuids);
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SupercrownideaRestore(uuids);
            }
            // IsRecovLoading is set by the batch: true when any item was pending add or not
            // synced, because those rows are deleted and the grid must reload. Any such item in
            // the batch decides it.
            if (this.IsRecovLoading)
            {
                Loading();
            }
            else
            {
                UpdateTabErrorInfo();
                myDGV_superCrownidea.Refresh();
                // Without a reload, the panel, counter and buttons are rebuilt from the current
                // grid selection.
                SetSupercrownideaControlInfo();
            }
        }
        /// <summary>
        /// Reverts the given items to their last synced form. Pending updates and deletes get their
        /// backup values and the ON_LINE tag. Items that were never synced, or were only pending
        /// add, are deleted. Items whose tag matches none of these cases are not touched in that
        /// loop.
        /// </summary>
        private void SupercrownideaRestore(string[] uuids)
        {
            IList<MSuperCrownidea> extraideaList = BSuperCrownidea.GetListRestoreByIndex(aDbkey, uuids);
            List<MSuperCrownidea> extraideas = new List<MSuperCrownidea>();
            List<String> extraideauuids = new List<string>();
            DateTime dtNow = DateTime.Now;

            //需要修改组状态的集合
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea extraidea in extraideaList)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }
            List<string> deletedGroupuuids = new List<string>();
            foreach (MSuperCrownidea extraidea in extraideaList)
            {
                switch (extraidea.Tag)
                {
                    case OnlineType.NEED_UPDATE:
                    case OnlineType.NEED_DELETE:
                        // Each edited field goes back to its Backup value and its change tag is
                        // set to 0. The first picture entry and every sub-chain are handled the
                        // same way.
                        extraidea.Description = extraidea.DescriptionBackup;
                        extraidea.DescriptionTag = 0;
                        extraidea.Pause = extraidea.PauseBackup;
                        extraidea.PauseTag = 0;
                        if (extraidea.PicList != null && extraidea.PicList.Count > 0)
                        {
                            extraidea.PicList[0].Pic = extraidea.PicList[0].PicBackup;
                            extraidea.PicList[0].PicTag = 0;
                            extraidea.PicList[0].PicUrl = extraidea.PicList[0].PicUrlBackup;
                            extraidea.PicList[0].PicUrlTag = 0;
                        }
                        if (extraidea.SubchainList != null && extraidea.SubchainList.Count > 0)
                        {
                            foreach (var subchain in extraidea.SubchainList)
                            {
                                subchain.Name = subchain.NameBackup;
                                subchain.NameTag = 0;
                                subchain.Url = subchain.UrlBackup;
                                subchain.UrlTag = 0;
                            }
                        }

                        extraidea.Tag = OnlineType.ON_LINE;
                        extraidea.UpdateTime = dtNow;
                        // Local state is validated again against the account's domains, because
                        // the restored values may differ from the edited ones that were last
                        // checked.
                        extraidea.LocalState = ModelService.SuperCrownideaValue.ValidatePC(extraidea, BAccount.CurrentAccount.domains);
                        extraideas.Add(extraidea);
                        // The item is evicted from the shared row cache under its lock, so later
                        // reads fetch the restored record.
                        lock (BSuperCrownidea.bindingDataKey)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(extraidea.Extraideauuid);
                        }
                        IsRecovLoading = extraideauuids.Count > 0;
                        break;
                    case OnlineType.NOT_SYNC:
                    case OnlineType.NEED_ADD:
                        // Records that exist only locally have nothing to restore. They are queued
                        // for deletion, and their groups are queued for revalidation.
                        extraideauuids.Add(extraidea.Extraideauuid);
                        deletedGroupuuids.Add(extraidea.Groupuuid);
                        IsRecovLoading = true;
                        break;
                }
            }
            {
                if (uuids.Length > 0)
                {
                    // The records are fetched again by ExtraideaId, all forced to ON_LINE, and
                    // added to the same update batch as the restored items.
                    var dicExtraidea = RENNOTIA.Bll.BSuperCrownidea.GetExtraideaByExtraideaIds(aDbkey, extraideaList.ToList().Select((RENNOTIA.Model.MSuperCrownidea r) =>
                    {
                        return r.ExtraideaId.ToString();
                    }).ToArray<string>(), null, true);
                    if (dicExtraidea != null && dicExtraidea.Count > 0)
                    {
                        foreach (KeyValuePair<string, MSuperCrownidea> item in dicExtraidea)
                        {
                            item.Value.Tag = OnlineType.ON_LINE;
                        }
                    }
                    // When dicExtraidea is null, nothing is added.
                    if (dicExtraidea != null) extraideas.AddRange(dicExtraidea.Values.ToList());
                }
                // The order is: delete the local-only items, write the restored items, then
                // validate the groups that lost items.
                BSuperCrownidea.DeleteById(aDbkey, extraideauuids.ToArray());
                BSuperCrownidea.Update(aDbkey, extraideas, null);
                BSuperCrownidea.DataValidation(aDbkey, deletedGroupuuids.ToArray());
                this.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    // Group node counts are refreshed on the UI thread once the store has changed.
                    MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
                }));
            }
        }

        private void btRestore_Click(object sender, EventArgs e)
        {
            SupercrownideaRestore();
        }

        /// <summary>
        /// 超级皇冠创意删除
        /// </summary>
        public void SupercrownideaDelete()
        {
            MyMessageDialog md = new MyMessageDialog(AppErrors.MySupercrownidea_DeleteSupercrownidea_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (md.ShowDialog() != DialogResult.OK)
                return;

            // The delete itself runs in awv under a progress dialog. IsDeleteLoading then chooses
            // between a full reload and a repaint.
            this.iShowStateProgress = new ShowStateProgress("超级皇冠创意删除中...", awv);
            iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                myDGV_superCrownidea.Refresh();
                UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 创意影子删除
        /// </summary>
        public void SupercrownideaShadowDelete()
        {

            MyMessageDialog md = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (md.ShowDialog() != DialogResult.OK)
                return;

            //创意影子
            iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                SuperCrownideaShadowDelete();
            });
            iShowStateProgress.ShowDialog();
            if (this.IsDeleteLoading)
            {
                Loading();
            }
            else
            {
                myDGV_superCrownidea.Refresh();
                UpdateButtonState();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 超级皇冠创意影子删除
        /// </summary>
        public void SuperCrownideaShadowDelete()
        {
            // Marks every shadow of the selected items NEED_DELETE. Each selected item whose
            // ExtraideaId matches a shadow becomes NEED_UPDATE. Both lists are written in one
            // Update call.
            List<MSuperCrownidea> extraideaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);

            //创意影子
            List<MSuperCrownidea> extraideaShadows = BSuperCrownidea.GetSuperCrownideaShadowByUuids(aDbkey, this.selectedUuids.ToArray());

            // For example, if the selected items have ids 10 and 11 and only 10 has a shadow, then
            // the shadow is tagged NEED_DELETE, item 10 becomes NEED_UPDATE, and item 11 keeps its
            // tag.
            List<String> shadowIds = extraideaShadows.Select((RENNOTIA.Model.MSuperCrownidea r) =>
            {
                return r.ExtraideaId.ToString();
            }).ToList<string>();
            //需要修改组状态的集合
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea extraidea in extraideaShadows)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }
            foreach (var item in extraideaShadows)
            {
                item.Tag = OnlineType.NEED_DELETE;
                // Shadows are dropped from the shared row cache under its lock, so the grid does
                // not show their old cached rows.
                lock (BSuperCrownidea.bindingDataKey)
                {
                    BSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);
                }
                IsDeleteLoading = false;
            }
            extraideaList.ForEach((MSuperCrownidea superIdea) =>
            {
                if (shadowIds.Contains(superIdea.ExtraideaId.ToString()))
                {
                    superIdea.Tag = OnlineType.NEED_UPDATE;
                }
            });
            extraideaList.AddRange(extraideaShadows);

            BSuperCrownidea.Update(this.aDbkey, extraideaList, null);
            this.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
            }));
        }


        /// <summary>
        /// 设置超级皇冠创意 显示视图
        /// </summary>
        private void SetSupercrownideaControlInfo()
        {
            // With no selection, the panel is blanked and disabled. Otherwise it is filled from
            // the selection.
            selectedUuids = getExtraideauuids();
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                ShowNullInfo(string.Empty);
                panel_edit.Enabled = false;
            }

            // The counter is updated only while the index list exists.
            if (BSuperCrownidea.superCrownIdeaIndexList != null)
            {
                lbCount.Text = string.Format("{0}/{1}", myDGV_superCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected), BSuperCrownidea.superCrownIdeaIndexList.Count);
            }
            UpdateButtonState();
        }

        /// <summary>
        /// 更新【超级皇冠创意】异常统计数 
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            // The key is rebuilt from the signed-in account on each call. With no user and no
            // earlier key, the method does nothing.
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey() { Type = DBType.Session, Key = BUser.CurrentUser.AccountID.ToString() };
            }

            if (aDbkey == null)
            {
                return;
            }

            MyApplication.C_TabBar.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                // The tab's error flag comes from isHaveOtherLocalState, called for this account
                // with ErrorCode.NoError, and is set on the tab bar's UI thread.
                MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.超级皇冠创意, BSuperCrownidea.isHaveOtherLocalState(aDbkey, ErrorCode.NoError));
            }));
        }

        /// <summary>
        /// 删除超级皇冠创意
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDel_Click(object sender, EventArgs e)
        {
            SupercrownideaDelete();
        }

        private void btDeleteShadow_Click(object sender, EventArgs e)
        {
            SupercrownideaShadowDelete();
        }

        private void SetFilter(FilterEventArgs fe)
        {
            // The new filters are merged into CurrentFilters before the header and search tabs
            // read them.
            BSuperCrownidea.AddFilters(fe.ExcuteFilter);
            if (curHeaderCell != null)
            {
                bool isAdd = false;
                SetSearchTabListFilters(BSuperCrownidea.CurrentFilters);
                UpdateSearchAndFilterTabs();
                // The clicked header shows the filtered glyph if any of the keys just applied
                // remain in CurrentFilters.
                foreach (KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> item in fe.ExcuteFilter)
                {
                    if (BSuperCrownidea.CurrentFilters.ContainsKey(item.Key))
                    {
                        isAdd = true;
                        break;
                    }
                }
                curHeaderCell.Filtered = isAdd;
            }
            // Change(0, -1) requests one immediate firing of the timer with no repeat.
            runWorkerAsyncTimer.Change(0, -1);
        }



    }

}
