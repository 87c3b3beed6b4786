/*
 * Drives a mobile control's edit area and grid, with rows keyed by uuid. A selection change
 * collects the selected uuids and loads the first selected idea. It then compares each field
 * across the selection, so a field that varies shows the iDifferent marker instead of a value. The
 * edit dialogs and the leave-handled text boxes change subchains or pic URLs on loaded ideas.
 * UpdateMobileSupercrownidea then validates and saves them behind a progress dialog, evicts their
 * cached rows from bindingDataKey, refreshes the grid and redraws the edit area. Column header
 * clicks rebuild sqlSorts and fire the reload timer. All these paths read the shared selectedUuids
 * field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSuperCrownidea : UserControl, IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
        #region 大块界面更新
 
        /// <summary>
        /// 设置行选择改变后编辑区域控件的显示状态
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // selectedUuids is replaced by the current selection; a null or empty result returns
            // before any control is touched, so the edit area keeps showing the previous values.
            this.selectedUuids = getExtraideauuids();
            if (this.selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }

            // These flags stay false for a single selection and are only computed when more than
            // one uuid is selected; each true flag makes its control show iDifferent instead of a
            // value.
            bool statusDifferent = false;
            bool styleDifferent = false;
            bool picDifferent = false;
            bool activity1NameDifferent = false;
            bool activity1UrlDifferent = false;
            bool activity1PicDifferent = false;
            bool activity2NameDifferent = false;
            bool activity2UrlDifferent = false;
            bool activity2PicDifferent = false;
            bool isPauseDifferent = false;
       
            // Nothing in this method assigns status, so the empty check further down holds on each
            // call and the loaded idea's values replace those read from the cached row.
            string status = string.Empty;
            string pic = string.Empty;
            string picurl = string.Empty;
            string activity1Name = string.Empty;
            string activity1Url = string.Empty;
            string activity1Pic = string.Empty;
            string activity1PicUrl = string.Empty;
            string activity2Name = string.Empty;
            string activity2Url = string.Empty;
            string activity2Pic = string.Empty;
            string activity2PicUrl = string.Empty;

            // Defaults that remain if neither a cached row nor the loaded idea supplies a value.
            SuperCrownideaStyle style = SuperCrownideaStyle.Standard;
            bool pause = false;
            MelrorixEnum.OnlineType tag = MelrorixEnum.OnlineType.Nothing;
            MelrorixEnum.StatusAll statusvalue = MelrorixEnum.StatusAll.Ignore;

            // Takes values from the first selected uuid that has a cached DataRow in
            // bindingDataKey and stops there; uuids with no cached row are skipped.
            foreach (String uuid in this.selectedUuids)
            {
                if (BMobileSuperCrownidea.bindingDataKey.ContainsKey(uuid))
                {
                    DataRow dr = BMobileSuperCrownidea.bindingDataKey[uuid];
                    // Status and Tag pass through MyConvert.ToShort and MobileStyle through ToInt
                    // before being cast to their enums.
                    statusvalue = (MelrorixEnum.StatusAll)MyConvert.ToShort(dr["Status"]);
                    style = (SuperCrownideaStyle)MyConvert.ToInt(dr["MobileStyle"]);
                    pic = dr["Pic"].ToString();
                    picurl = dr["PicUrl"].ToString();
                    activity1Name = dr["Activity1Name"].ToString();
                    activity1Url = dr["Activity1Url"].ToString();
                    activity1Pic = dr["MobileActivity1Pic"].ToString();
                    activity1PicUrl = dr["MobileActivity1PicUrl"].ToString();
                    activity2Name = dr["Activity2Name"].ToString();
                    activity2Url = dr["Activity2Url"].ToString();
                    activity2Pic = dr["MobileActivity2Pic"].ToString();
                    activity2PicUrl = dr["MobileActivity2PicUrl"].ToString();
                    pause = MyConvert.ToBool(dr["Pause"]);
                    tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(dr["Tag"]);
                    break;
                }
            }
            // Per the existing note, only this first record carries the effective status, so it
            // serves as the reference record that every comparison below is measured against.
            MSuperCrownidea idea = BMobileSuperCrownidea.GetExtraideaByID(aDbkey, selectedUuids[0]);//只有第一条有effectivestatus
            if (status.Equals(string.Empty))
            {
                statusvalue = idea.Status;
                style = idea.Style;
                // Pictures are matched by PicType and activities by subchain rank, C5 for activity
                // 1 and C6 for activity 2; a missing entry yields empty strings, so the
                // comparisons then test against "".
                MSuperCrownideaPic pic1 = idea.PicList.Find(p => p.PicType == (int)SupercrownideaPicRank.Pic);
                pic = pic1 == null ? string.Empty : pic1.Pic;
                picurl = pic1 == null ? string.Empty : pic1.PicUrl;
                MSuperCrownideaSubchain chain = idea.SubchainList.Find(ch => ch.Rank == SupercrownideaSubchainRank.C5);
                MSuperCrownideaPic pic2 = idea.PicList.Find(p => p.PicType == (int)SupercrownideaPicRank.Activity1);
                MSuperCrownideaSubchain chain2 = idea.SubchainList.Find(ch => ch.Rank == SupercrownideaSubchainRank.C6);
                MSuperCrownideaPic pic3 = idea.PicList.Find(p => p.PicType == (int)SupercrownideaPicRank.Activity2);
                activity1Name = chain == null ? string.Empty : chain.Name;
                activity1Url = chain == null ? string.Empty : chain.Url;
                activity1Pic = pic2 == null ? string.Empty : pic2.Pic;
                activity1PicUrl = pic2 == null ? string.Empty : pic2.PicUrl;
                activity2Name = chain2 == null ? string.Empty : chain2.Name;
                activity2Url = chain2 == null ? string.Empty : chain2.Url;
                activity2Pic = pic3 == null ? string.Empty : pic3.Pic;
                activity2PicUrl = pic3 == null ? string.Empty : pic3.PicUrl;
                pause = idea.Pause;
                tag = idea.Tag;
            }

            // Each isHaveOtherValue call passes the column name, the reference value as a string,
            // a rank or type filter (C5 or C6 for activity subchains, 1 otherwise) and the whole
            // selection; its result is used as the field's "differs" flag.
            if (this.selectedUuids.Count > 1)
            {
                statusDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Status.ToString(), MyTools.MyToInt32(statusvalue).ToString(), 1, selectedUuids);
                styleDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Style.ToString(), MyTools.MyToInt32(style).ToString(), 1, selectedUuids);
                picDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaPic.PicUrl.ToString(), picurl, 1, selectedUuids);
                activity1NameDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Name.ToString(), activity1Name, (int)SupercrownideaSubchainRank.C5, selectedUuids);
                activity1UrlDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Url.ToString(), activity1Url, (int)SupercrownideaSubchainRank.C5, selectedUuids);
                activity1PicDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaPic.PicUrl.ToString(), activity1PicUrl, 1, selectedUuids);
                activity2NameDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Name.ToString(), activity2Name, (int)SupercrownideaSubchainRank.C6, selectedUuids);
                activity2UrlDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Url.ToString(), activity2Url, (int)SupercrownideaSubchainRank.C6, selectedUuids);
                activity2PicDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaPic.PicUrl.ToString(), activity2PicUrl, 1, selectedUuids);
                isPauseDifferent = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Pause.ToString(), MyTools.MyToInt32(pause).ToString(), 1, selectedUuids);
                
            }

            //描述控件更改
            if (styleDifferent)
            {
                // With mixed styles only the mixed layout is applied; the text boxes and picture
                // labels below are not rewritten in this case.
                MixStylesMode();
            }
            else//styleDifferent=false即选中ideas为一种类型
            {
                // Because styleDifferent is false here, the reference idea's style is the style of
                // the whole selection.
                if (idea.Style == SuperCrownideaStyle.Standard)//设置强势样式为标准样式
                {
                    this.NormalStyleMode();
                    // Each box is written only if it is visible after the mode switch, because the
                    // mode decides which fields this style shows.
                    if (tbPicVisitUrl.Visible)
                    {
                        // The main pic URL is read from PicList by using the Pic rank value as a
                        // list index, unlike the PicType lookup used for the comparison values.
                        MyControlDelegate.Control_Text(tbPicVisitUrl, picDifferent ? iDifferent : (string.IsNullOrEmpty(idea.PicList[(int)SupercrownideaPicRank.Pic].PicUrl)) ? "" : idea.PicList[(int)SupercrownideaPicRank.Pic].PicUrl);
                    }
                    if (tbActivity1Description.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity1Description, activity1NameDifferent ? iDifferent : activity1Name);
                    }
                    if (tbActivity1VisitUrl.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity1VisitUrl, activity1UrlDifferent ? iDifferent : activity1Url);
                    }
                    if (tbActivity2Description.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity2Description, activity2NameDifferent ? iDifferent : activity2Name);
                    }

                    if (tbActivity2VisitUrl.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity2VisitUrl, activity2UrlDifferent ? iDifferent : activity2Url);
                    }

                }
                else//设置强势样式
                {
                    // In the strong style the activity URL boxes carry the activity picture jump
                    // URLs, not the subchain URLs, and the description boxes are not filled.
                    this.StrongStyleMode();
                    if (tbPicVisitUrl.Visible)
                    {
                        MyControlDelegate.Control_Text(tbPicVisitUrl, picDifferent ? iDifferent : (string.IsNullOrEmpty(idea.PicList[(int)SupercrownideaPicRank.Pic].PicUrl)) ? "" : idea.PicList[(int)SupercrownideaPicRank.Pic].PicUrl);
                    }
                    if (this.tbActivity1VisitUrl.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity1VisitUrl, activity1PicDifferent ? iDifferent : activity1PicUrl);
                    }
                    if (this.tbActivity2VisitUrl.Visible)
                    {
                        MyControlDelegate.Control_Text(tbActivity2VisitUrl, activity2PicDifferent ? iDifferent : activity2PicUrl);
                    }
                    // BeginInvoke queues the picture update onto the thread that owns the label,
                    // while the plain text writes go through MyControlDelegate.Control_Text.
                    lbActivity1Pic.BeginInvoke(new MyDelegate(delegate()
                    {
                        // With several uuids the image is cleared, the marker is shown and delete
                        // is hidden, whether or not the pictures actually differ.
                        if (selectedUuids.Count > 1)
                        {
                            lbActivity1Pic.BackgroundImage = null;
                            lbActivity1Pic.Text = iDifferent;
                            btDeleteActivity1Pic.Visible = false;
                            return;
                        }
                        if (selectedUuids.Count == 1)
                        {
                            // A single selection loads the image from the local path
                            // BAccount.GetLocalPath derives from the stored pic value.
                            lbActivity1Pic.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(activity1Pic));
                        }
                        lbActivity1Pic.Text = string.Empty;
                        // The delete button appears only for one selected idea whose PicList has
                        // an entry at index 1 with a non-empty Pic.
                        btDeleteActivity1Pic.Visible = selectedUuids.Count == 1 && idea.PicList != null && idea.PicList.Count > 1 && !string.IsNullOrEmpty(idea.PicList[1].Pic);
                    }));

                    lbActivity2Pic.BeginInvoke(new MyDelegate(delegate()
                    {
                        if (selectedUuids.Count > 1)
                        {
                            lbActivity2Pic.BackgroundImage = null;
                            lbActivity2Pic.Text = iDifferent;
                            btDeleteActivity2Pic.Visible = false;
                            return;
                        }
                        if (selectedUuids.Count == 1)
                        {
                            lbActivity2Pic.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(activity2Pic));
                        }
                        lbActivity2Pic.Text = string.Empty;
                        // The same rule for activity 2, using the Activity2 rank value as the
                        // PicList index and bounds check.
                        btDeleteActivity2Pic.Visible = selectedUuids.Count == 1 && idea.PicList != null && idea.PicList.Count > (int)SupercrownideaPicRank.Activity2 && !string.IsNullOrEmpty(idea.PicList[(int)SupercrownideaPicRank.Activity2].Pic);
                    }));
                }
                // The main picture label is refreshed for both standard and strong styles, with
                // the same multi-selection rule as the activity pictures.
                lbPic.BeginInvoke(new MyDelegate(delegate()
                {
                    if (selectedUuids.Count > 1)
                    {
                        lbPic.BackgroundImage = null;
                        lbPic.Text = iDifferent;
                        btDeletePic.Visible = false;
                        return;
                    }
                    if (selectedUuids.Count == 1)
                    {
                        lbPic.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(pic));
                    }
                    lbPic.Text = string.Empty;
                    btDeletePic.Visible = selectedUuids.Count == 1 && idea.PicList != null && idea.PicList.Count > 0 && !string.IsNullOrEmpty(idea.PicList[0].Pic);
                }));
            }
            // The status text is built from both the online tag and the status value, so one
            // status value can read differently under different tags.
            MyControlDelegate.Control_Text(lbStatus, statusDifferent ? iDifferent : SuperCrownideaValue.StatusStr(tag, (int)statusvalue));
            MyControlDelegate.Control_Text(lbStyle, styleDifferent ? iDifferent : SuperCrownideaValue.MobileStyleStr((int)style));
            // The add and remove checks expect cbPause to hold two items, plus a third iDifferent
            // item while values differ. Example: with three mixed rows, Count is 2, so the marker
            // is appended. When one row is then selected, Count is 3 and isPauseDifferent is
            // false, so the loop finds the item whose Text equals iDifferent and removes it.
            cbPause.BeginInvoke(new MyDelegate(delegate() {
                if (isPauseDifferent && (cbPause.Items.Count < 3))
                {
                    cbPause.Items.Add(new MyItem { Value = null, Text = iDifferent });
                }
                else if (!isPauseDifferent && (cbPause.Items.Count == 3))
                {
                    for (int i = 0; i < cbPause.Items.Count; i++)
                    {
                        var item = cbPause.Items[i] as MyItem;
                        if (item.Text == this.iDifferent)
                        {
                            cbPause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                MyControlDelegate.Control_Text(cbPause, isPauseDifferent ? iDifferent : ExtraideaValue.PauseStr(pause));
            }));


        }
       
        /// <summary>
        /// DGV行选择改变事件
        /// </summary>
        private void myDGV_mobileSuperCrownidea_SelectionChanged(object sender, EventArgs e)
        {
            // The list is created if needed and cleared first; SetTableEditAreaAfterSelectChange
            // then replaces it with the current selection.
            if (this.selectedUuids == null)
            {
                this.selectedUuids = new List<String>();
            }
            this.selectedUuids.Clear();

            // Shows the selected rows over the total in superCrownIdeaIndexList, for example
            // "3/120".
            this.lbCount.Text = myDGV_mobileSuperCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected).ToString() +
                "/" +
                BMobileSuperCrownidea.superCrownIdeaIndexList.Count.ToString();
            // MultiSelected is set by select-all and shift-click, which can pick many rows, so the
            // comparisons run behind a modal progress dialog; a plain click runs them directly.
            if (MultiSelected)
            {
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", (() =>
                {
                    SetTableEditAreaAfterSelectChange();
                    UpdateButtonState();
                }));
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetTableEditAreaAfterSelectChange();
                UpdateButtonState();
            }
            // Reset so the next ordinary click takes the direct path again.
            MultiSelected = false;
        }
        #endregion //大块界面更新

        #region 响应事件

        /// <summary>
        /// TSMI-选择全部
        /// </summary>
        private void TSMI_All_Click(object sender, EventArgs e)
        {
            this.ExtraideaSelectAll();
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void ExtraideaSelectAll()
        {
            // Set before SelectAll because SelectAll raises SelectionChanged, and that handler
            // reads the flag to decide whether to show the progress dialog.
            MultiSelected = true;
            this.myDGV_mobileSuperCrownidea.SelectAll();
        }

        /// <summary>
        /// dgv单元格点击事件
        /// </summary>
        private void myDGV_mobileSuperCrownidea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Pressing on a different cell while one is being edited restores the display through
            // recoverDispalyAfterEdit; pressing the cell being edited keeps the edit going.
            if (this.myDGV_mobileSuperCrownidea.IsCurrentCellInEditMode)//处于编辑状态
            {
                // 重新点击的列号和行号跟目前的单元格不一样
                if (e.ColumnIndex != this.myDGV_mobileSuperCrownidea.CurrentCell.ColumnIndex || e.RowIndex != this.myDGV_mobileSuperCrownidea.CurrentCell.RowIndex)
                {
                    //恢复修改前
                    this.recoverDispalyAfterEdit();
                }
            }
            // 右键时记录右键单击行的行号
            if (e.Button == MouseButtons.Right)
            {
                // The row under a right click is recorded before UpdateButtonState runs.
                this.rightClickRowIndex = e.RowIndex;
                UpdateButtonState();
            }

            //shift点击则说明选取了多行 
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                // A shift-click marks a range selection, so the SelectionChanged that follows uses
                // the progress dialog.
                MultiSelected = true;
            }
        }

        /// <summary>
        /// 恢复修改之前
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            #region 直接Refresh带来了其他问题

            // Marks the current cell as not dirty before the grid is reset, so the pending edit is
            // not treated as a change.
            if (this.myDGV_mobileSuperCrownidea.IsCurrentCellDirty)
            {
                myDGV_mobileSuperCrownidea.NotifyCurrentCellDirty(false);
            }
            // With one row selected, clearing CurrentCell ends edit mode; the row is then
            // reselected, the grid repainted, and the same cell made current again.
            if (this.selectedUuids.Count == 1)
            {
                int currentRowIndex = this.myDGV_mobileSuperCrownidea.CurrentCell.RowIndex;
                DataGridViewCell c = this.myDGV_mobileSuperCrownidea.CurrentCell;
                this.myDGV_mobileSuperCrownidea.CurrentCell = null;
                this.myDGV_mobileSuperCrownidea.Rows[currentRowIndex].Selected = true;
                this.myDGV_mobileSuperCrownidea.Refresh();
                this.myDGV_mobileSuperCrownidea.CurrentCell = c;
            }
            #endregion
        }

        #region 排序

        /// <summary>
        /// 点击列标题
        /// </summary>
        private void myDGV_mobileSuperCrownidea_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //只按点击的一列排序
            if (this.lastOrderColumnName != myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                // A newly clicked column always starts ascending; clicking the same column again
                // toggles between Asc and Desc.
                this.tempOrder = Order.Asc;
            }
            else
            {
                this.tempOrder = (this.tempOrder.Equals(Order.Asc) ? Order.Desc : Order.Asc);
            }
            this.lastOrderColumnName = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].DataPropertyName;

            // Only the clicked column drives the sort; any column other than Status and Pause
            // sorts by Groupuuid and then Description, both in the same direction.
            this.sqlSorts.Clear();
            switch (myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "Status":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ESuperCrownidea.Status.ToString(), Order = this.tempOrder });
                    break;
                case "Pause":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ESuperCrownidea.Pause.ToString(), Order = this.tempOrder });
                    break;
                default:
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ESuperCrownidea.Groupuuid.ToString(), Order = this.tempOrder });
                    this.sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ESuperCrownidea.Description.ToString(), Order = this.tempOrder });
                    break;
            }

            // Change(0, -1) runs the timer callback once, immediately and without repeating, so
            // sqlSorts must already be filled at this point.
            this.runWorkerAsyncTimer.Change(0, -1);
        }
        #endregion 排序

        //强势文案替换
        internal void btReplace_Click(object sender, EventArgs e)
        {
            // The replace, prefix/suffix and URL buttons each hand off to their matching
            // senior-editor method.
            this.SeniorEditorReplace();
        }
        //强势文案增减
        internal void btPreSuf_Click(object sender, EventArgs e)
        {
            this.SeniorEditorPreSuffix();
        }

        //强势URL文案批量编辑
        internal void btUrl_Click(object sender, EventArgs e)
        {
            this.SeniorEditorUrl();
        }
       
        #endregion //响应事件

        #region 其他
        /// <summary>
        /// 预览
        /// </summary>
        private void btMobileSupercrownPreview_Click(object sender, EventArgs e)
        {
            // Preview opens only for exactly one selected row, with the idea reloaded by uuid
            // rather than built from the grid row.
            if (this.selectedUuids != null && selectedUuids.Count == 1)
            {
                MSuperCrownidea idea = BMobileSuperCrownidea.GetExtraideaByID(aDbkey, selectedUuids[0]);
                MyMobileSupercrownideaPreview mmsp = new MyMobileSupercrownideaPreview(idea);
                mmsp.ShowDialog(this);
            }
        }

        #endregion

        #region 编辑文案相关

        private void btEditNormalStyleSubchains_Click(object sender, EventArgs e)
        {
            this.ModifyTextSubchain();
        }

        /// <summary>
        /// The flow is: check styles, load the ideas, run the dialog, merge its subchains into each
        /// idea, then save everything through UpdateMobileSupercrownidea.
        /// </summary>
        public void ModifyTextSubchain()
        {
            SuperCrownideaStyle style = SuperCrownideaStyle.Standard;
            // isHaveOtherStyle makes the method return when the selection mixes styles; otherwise
            // style is filled by ref and passed to the dialog.
            if (BMobileSuperCrownidea.isHaveOtherStyle(aDbkey, this.selectedUuids, ref style))
            {
                return;
            }
            List<MSuperCrownidea> ideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (ideas == null || ideas.Count == 0)
            {
                return;
            }

            MyMobileSupercrownideaSubchainEdit mewe = new MyMobileSupercrownideaSubchainEdit(style,ideas);
            if (mewe.ShowDialog() == DialogResult.OK)
            {
                // Merges the dialog's subchains into every idea. Ranks the idea lacks are appended
                // from the dialog's own objects. Existing subchains are changed only where the
                // value differs, and each changed field's NameTag or UrlTag is set to Modified.
                foreach (var idea in ideas)
                {
                    List<MSuperCrownideaSubchain> needAddSubchains = new List<MSuperCrownideaSubchain>();
                    mewe.Subchains.ForEach(r =>
                    {
                        // Only ranks accepted by IsMbSubchain are merged; any other subchains in
                        // the dialog result are ignored.
                        if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                        {
                            MSuperCrownideaSubchain chain = idea.SubchainList.Find(m => m.Rank == r.Rank);
                            if (chain == null)
                            {
                                needAddSubchains.Add(r);
                                return;
                            }
                            // With one idea every differing value is written, including an empty
                            // one.
                            if (this.selectedUuids.Count == 1)
                            {
                                if (chain.Name != r.Name)
                                {
                                    chain.Name = r.Name;
                                    chain.NameTag = MelrorixEnum.ColumnState.Modified;
                                }
                                if (chain.Url != r.Url)
                                {
                                    chain.Url = r.Url;
                                    chain.UrlTag = MelrorixEnum.ColumnState.Modified;
                                }
                            }
                            else
                            {
                                // With several ideas, "<各异>" means the field was left as the mixed
                                // marker, so each idea keeps its own value. Example: two ideas
                                // named "A" and "B" where only the URL is changed to "u". Both
                                // names stay as they were, and both URLs become "u" with UrlTag
                                // set to Modified.
                                if (r.Name != "<各异>" && chain.Name != r.Name)
                                {
                                    chain.Name = r.Name;
                                    chain.NameTag = MelrorixEnum.ColumnState.Modified;
                                }
                                if (r.Url != "<各异>" && chain.Url != r.Url)
                                {
                                    chain.Url = r.Url;
                                    chain.UrlTag = MelrorixEnum.ColumnState.Modified;
                                }
                            }
                        }
                    });
                    // Missing subchains are added after the ForEach so that idea.SubchainList is
                    // not changed while Find runs over it inside the loop.
                    idea.SubchainList.AddRange(needAddSubchains);
                }
                //groupuuid放入该区域选中的组里用于不用重新请求该组
                UpdateMobileSupercrownidea(ideas, ideas.Select(r => r.Groupuuid).ToList());
            }
        }

        #endregion

        #region 更新文案后显示

        /// <summary>
        /// Empty or null input returns before any validation or save happens.
        /// </summary>
        private void UpdateMobileSupercrownidea(List<MSuperCrownidea> supercrownideas, List<string> groupuuids)
        {
            if (supercrownideas == null || supercrownideas.Count == 0)
            {
                return;
            }
            foreach (var item in supercrownideas)
            {
                // Validate's result replaces the Effective value set just before it, and GetTag is
                // then applied to the same item before saving.
                item.LocalState = MelrorixEnum.ErrorCode.Effective;
                item.LocalState = MobileSuperCrownideaValue.Validate(item,BAccount.CurrentAccount.domains);
                MobileSuperCrownideaValue.GetTag(item);
            }


            // The save and the group node update run inside the progress dialog, while the cache
            // eviction and grid refresh are sent back through Invoke.
            iShowStateProgress = new ShowStateProgress("数据更新中...", (() =>
            {
                BMobileSuperCrownidea.Update(aDbkey, supercrownideas);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    // Removing the selected uuids from bindingDataKey means the edited ideas' old
                    // cached DataRows are no longer found there; the lock is taken on the
                    // dictionary itself.
                    lock (BMobileSuperCrownidea.bindingDataKey)
                    {
                        foreach (var uuid in selectedUuids)
                        {
                            BMobileSuperCrownidea.bindingDataKey.Remove(uuid);
                        }
                    }
                    this.myDGV_mobileSuperCrownidea.Refresh();
                }));
            }));
            // ShowDialog blocks until the work completes, so button state, tab error info and the
            // edit area are only recomputed after the update has run.
            iShowStateProgress.ShowDialog();
            this.UpdateButtonState();
            UpdateTabErrorInfo();
            this.SetTableEditAreaAfterSelectChange();
            return;
        }

        #endregion

        #region 活动文案编辑
        /// <summary>
        /// 活动文案编辑
        /// </summary>
        private void btActivity_Click(object sender, EventArgs e)
        {
            // Only the two activity description buttons map to an index, 1 or 2; any other sender
            // returns with no effect.
            MyButton l_bt = sender as MyButton;
            if (l_bt == null)
            {
                return;
            }
            int index = 0;
            if (l_bt.Name == this.btEditActivity1Des.Name)
            {
                index = 1;
            }
            else if (l_bt.Name == this.btEditActivity2Des.Name)
            {
                index = 2;
            }
            else
            {
                return;
            }
            this.ModifyActivity(index);
        }

        /// <summary>
        /// Same flow as ModifyTextSubchain, but it merges the dialog's Activities for the given
        /// index and has no IsMbSubchain filter.
        /// </summary>
        public void ModifyActivity(int index)
        {
            SuperCrownideaStyle style = SuperCrownideaStyle.Standard;
            if (BMobileSuperCrownidea.isHaveOtherStyle(aDbkey, this.selectedUuids, ref style))
            {
                return;
            }
            List<MSuperCrownidea> ideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey,this.selectedUuids);
            if (ideas == null || ideas.Count == 0)
            {
                return;
            }
            // The dialog receives the common style, every selected idea and the activity index
            // chosen by the button.
            MyMobileSupercrownideaActivityEdit me = new MyMobileSupercrownideaActivityEdit(style, ideas, index);
            if (me.ShowDialog() == DialogResult.OK)
            {

                foreach (var idea in ideas)
                {


                    List<MSuperCrownideaSubchain> needAddSubchains = new List<MSuperCrownideaSubchain>();
                    // Missing ranks are added after the loop. With several ideas, a "<各异>" value
                    // leaves that field alone on each idea, just as in the subchain merge.
                    me.Activities.ForEach(r =>
                    {
                        MSuperCrownideaSubchain chain = idea.SubchainList.Find(m => m.Rank == r.Rank);
                        if (chain == null)
                        {
                            needAddSubchains.Add(r);
                            return;
                        }
                        if (this.selectedUuids.Count == 1)
                        {
                            if (chain.Name != r.Name)
                            {
                                chain.Name = r.Name;
                                chain.NameTag = MelrorixEnum.ColumnState.Modified;
                            }
                            if (chain.Url != r.Url)
                            {
                                chain.Url = r.Url;
                                chain.UrlTag = MelrorixEnum.ColumnState.Modified;
                            }
                        }
                        else
                        {
                            if (r.Name != "<各异>" && chain.Name != r.Name)
                            {
                                chain.Name = r.Name;
                                chain.NameTag = MelrorixEnum.ColumnState.Modified;
                            }
                            if (r.Url != "<各异>" && chain.Url != r.Url)
                            {
                                chain.Url = r.Url;
                                chain.UrlTag = MelrorixEnum.ColumnState.Modified;
                            }
                        }
                    });
                    idea.SubchainList.AddRange(needAddSubchains);
                }

                //groupuuid放入该区域选中的组里用于不用重新请求该组
                UpdateMobileSupercrownidea(ideas, ideas.Select(r => r.Groupuuid).ToList());
            }
        }

        #endregion

        #region 数据编辑文案相关

        private void tb_Leave(object sender, EventArgs e)
        {
            // With several rows selected, a box with an empty Name returns before any update.
            TextBox tb = sender as TextBox;
            if (string.IsNullOrEmpty(tb.Name) && selectedUuids.Count > 1)
            {
                return;
            }
            TextBox l_tb = (TextBox)sender;
            // The box's Tag holds the EType that picks which field is updated; the text is trimmed
            // and passed through MyTools.ReplaceSpace first.
            MobilecrownideaUpdateValue.EType e_type = (MobilecrownideaUpdateValue.EType)l_tb.Tag;
            string value = MyTools.ReplaceSpace(l_tb.Text.Trim());
            // If the box still shows the iDifferent marker, nothing is written, so each record
            // keeps its own value. Example: three rows with different URLs, where the box is left
            // untouched; its text equals iDifferent and no update runs.
            if (iDifferent != value)
            {
                switch (e_type)
                {
                    case MobilecrownideaUpdateValue.EType.Activity1DesName: //wap活动1描述
                        // Activity 1 maps to subchain rank C5 and activity 2 to C6, the same ranks
                        // used when the edit area is filled.
                        this.UpdateSubchainName(SupercrownideaSubchainRank.C5, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.Activity2DesName: //wap活动2描述
                        this.UpdateSubchainName(SupercrownideaSubchainRank.C6, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.Activity1DesUrl: //wap活动1URL  
                        this.UpdateSubchainUrl(SupercrownideaSubchainRank.C5, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.Activity2DesUrl: //wap活动2URL  
                        this.UpdateSubchainUrl(SupercrownideaSubchainRank.C6, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.MainPicUrl: //WAP推广图跳转URL
                        this.UpdatePicUrl((int)SupercrownideaPicRank.Pic, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.Activity1PicUrl: //WAP活动1推广图跳转URL
                        this.UpdatePicUrl((int)SupercrownideaPicRank.Activity1, value);
                        break;
                    case MobilecrownideaUpdateValue.EType.Activity2PicUrl: //WAP活动2推广图跳转URL
                        this.UpdatePicUrl((int)SupercrownideaPicRank.Activity2, value);
                        break;
                    default:
                        break;
                }
                // The edit area is redrawn from the updated data only when a value was written.
                SetTableEditAreaAfterSelectChange();
            }
            // Runs on every leave, even when nothing was written, so the current cell's edit
            // display is reset.
            recoverDispalyAfterEdit();
        }

        #endregion
    }
}
