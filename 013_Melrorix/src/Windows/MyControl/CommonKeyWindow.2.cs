/*
 * Restores edited mobile common-keyword entries to their backed-up state and applies bulk edits of
 * pause state, picture files and picture URLs to the rows in selectedUuids. The bulk edits gather
 * changed entries and their group uuids, then pass them to UpdateCrownCommonKey. That method
 * revalidates and tags each entry and saves it inside a progress dialog. It then refreshes the
 * account tree's node groups and evicts the selected uuids from the shared bindingDataKey cache
 * before redrawing the grid. The same grid also gets tooltips, double-click navigation, column
 * sorting through sqlSorts and a one-shot timer, and the setup of its editing controls.
 */
using Autofac;
using Caliburn.Micro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melrorix.MyControl;
using Melrorix.Present.ViewInterface;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConstants;
using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.ColumnName;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
namespace Melrorix.Windows.MyControl
{
    public partial class CommonKeyWindow : UserControl, IMobileCrownCommonKeyListView, IMyMobileCrownCommonKeyword
    {
        /// <summary>
        /// Loads the entries for uuids and handles each one by its online tag. Added and updated
        /// entries get their pause, pictures and subchains copied back from their backups and are
        /// marked Normal. Deleted and errored entries are removed from the local store. The deletes
        /// and updates are then written, the binding list is restored, the groups of the removed
        /// entries are validated, and the tree is refreshed.
        /// </summary>
        private void MobileCrownCommonKeyRestore(string[] uuids)
        {
            IList<MCrownCommonKey> listRestore = BMobileCrownCommonKey.GetListRestoreByIndex(aDbkey, uuids);

            List<MCrownCommonKey> updateKeywords = new List<MCrownCommonKey>();
            List<string> deleteIds = new List<string>();
            DateTime now = DateTime.Now;
            // Groups are gathered from every entry before the switch, including ones about to be
            // deleted, so the tree refresh at the end covers every group touched; the HashSet
            // keeps each group once.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (var kw in listRestore)
            {
                grpUuids.Add(kw.Groupuuid);
            }
            List<string> tempGroupUuids = new List<string>();
            List<string> deleteExtraidea = new List<string>();
            foreach (var m in listRestore)
            {
                switch (m.Tag)
                {
                    // Add and Update share one restore path; Add additionally records its
                    // ExtraideaId so the matching shadow entries can be fetched after the loop.
                    case MelrorixEnum.OnlineType.Add:
                    case MelrorixEnum.OnlineType.Update:
                        if (m.Tag == MelrorixEnum.OnlineType.Add) deleteExtraidea.Add(m.ExtraideaId.ToString());
                        m.Pause = m.PauseBackup;
                        m.PauseTag = MelrorixEnum.ColumnState.Normal;
                        SetMCrownCommonKeyPic(m);
                        SetMCrownCommonKeySubchainNameUrl(m);
                        m.Tag = MelrorixEnum.OnlineType.Normal;
                        m.UpdateTime = now;
                        // Revalidation runs after the pause, picture and subchain fields are
                        // restored, so LocalState reflects the restored values rather than the
                        // edited ones.
                        m.LocalState = MobileCrownCommonKeyValue.Validate(m, BAccount.CurrentAccount.domains);
                        updateKeywords.Add(m);
                        // bindingDataKey is a shared static cache, so it is locked; removing the
                        // uuid drops the row's cached display data so the grid does not show the
                        // edited values.
                        lock (BMobileCrownCommonKey.bindingDataKey)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(m.Extraideauuid);
                        }
                        // IsRecovLoading is overwritten per entry, so the last entry wins inside
                        // the loop. For example, entries [Delete, Update] leave it false here, and
                        // the check after the loop then forces it back to true.
                        IsRecovLoading = false;
                        break;
                    case MelrorixEnum.OnlineType.Delete:
                    case MelrorixEnum.OnlineType.Error:
                        deleteIds.Add(m.Extraideauuid);
                        tempGroupUuids.Add(m.Groupuuid);
                        IsRecovLoading = true;
                        break;
                    default:
                        break;
                }
            }
            // The end result is true whenever any Delete or Error entry exists. It is false when
            // only Add or Update entries exist, and unchanged when no entry matched either case.
            if (deleteIds.Count > 0)
            {
                IsRecovLoading = true;
            }
            if (deleteExtraidea.Count > 0)
            {
                // Fetches the shadow entries for the added entries' ExtraideaIds, passing TYPE,
                // UUID and LOCSTATE as the ECrownCommonKey set. Each result is tagged Normal and
                // saved with the other restored entries.
                Dictionary<string, MCrownCommonKey> deleteExtraideaDic = BMobileCrownCommonKey.GetShadowExtraideaByExtraideaIds(aDbkey, deleteExtraidea.ToArray(), new ECrownCommonKey[] { ECrownCommonKey.TYPE, ECrownCommonKey.UUID, ECrownCommonKey.LOCSTATE });
                foreach (var dkey in deleteExtraideaDic)
                {
                    dkey.Value.Tag = MelrorixEnum.OnlineType.Normal;
                }
                updateKeywords.AddRange(deleteExtraideaDic.Values.ToList());
            }
            // The delete runs before the update, and both calls run even when their arrays are
            // empty. DataValidation receives only the groups of deleted or errored entries.
            BMobileCrownCommonKey.DeleteById(aDbkey, deleteIds.ToArray());
            BMobileCrownCommonKey.Update(aDbkey, updateKeywords);
            IoC.Get<ICrownCommonKeyMobileBusiness>().RestoreBindList(aDbkey, uuids);

            BMobileCrownCommonKey.DataValidation(aDbkey, tempGroupUuids.ToArray());

            // BeginInvoke queues the node-group refresh on the control's thread and returns
            // without waiting for it.
            this.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
            }));
        }

        /// <summary>
        /// Copies each picture's backed-up file and URL over the current values and clears both
        /// tags to Normal. A null or empty PicList is left untouched.
        /// </summary>
        private static void SetMCrownCommonKeyPic(MCrownCommonKey m)
        {
            if (m.PicList != null && m.PicList.Count > 0)
            {
                foreach (var p in m.PicList)
                {
                    p.Pic = p.PicBackup;
                    p.PicTag = MelrorixEnum.ColumnState.Normal;

                    p.PicUrl = p.PicUrlBackup;
                    p.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                }
            }
        }

        /// <summary>
        /// Copies each subchain's backed-up name and URL over the current values and marks both
        /// Normal. A null or empty SubchainList is left untouched.
        /// </summary>
        private static void SetMCrownCommonKeySubchainNameUrl(MCrownCommonKey m)
        {
            if (m.SubchainList != null && m.SubchainList.Count > 0)
            {
                foreach (var c in m.SubchainList)
                {
                    c.Name = c.NameBackup;
                    c.NameTag = MelrorixEnum.ColumnState.Normal;

                    c.Url = c.UrlBackup;
                    c.UrlTag = MelrorixEnum.ColumnState.Normal;
                }
            }
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            ExtraideaSelectAll();
        }

        /// <summary>
        /// MultiSelected is set before SelectAll so the selection handlers triggered by SelectAll
        /// see a multi-select. The editor UI is refreshed only when _rowSelectedCount exceeds 1
        /// afterwards.
        /// </summary>
        public void ExtraideaSelectAll()
        {
            this.MultiSelected = true;
            myDGV_CommonKey.SelectAll();
            if (this._rowSelectedCount > 1)
            {
                this.RefreshEditorUI();
            }
        }

        /// <summary>
        /// Called when focus leaves an edited cell. Clearing the dirty flag and briefly nulling
        /// CurrentCell ends the edit display; the row is then reselected and redrawn before the
        /// original cell is made current again. With one selected uuid, CurrentCell must not be
        /// null here.
        /// </summary>
        private void recoverDispalyAfterEdit()
        {
            if (this.myDGV_CommonKey.IsCurrentCellDirty)
            {
                this.myDGV_CommonKey.NotifyCurrentCellDirty(false);
            }
            if (this.selectedUuids.Count == 1)
            {
                var rowindex = this.myDGV_CommonKey.CurrentCell.RowIndex;
                var currentcell = this.myDGV_CommonKey.CurrentCell;
                this.myDGV_CommonKey.CurrentCell = null;
                myDGV_CommonKey.Rows[rowindex].Selected = true;
                myDGV_CommonKey.Refresh();
                this.myDGV_CommonKey.CurrentCell = currentcell;
            }
        }

        /// <summary>
        /// Shared save path for the bulk edits. A null or empty list returns before any dialog is
        /// shown. Otherwise every entry is revalidated and re-tagged, then saved and its groups
        /// refreshed inside a modal progress dialog. Button state, tab error info and the edit area
        /// are updated only after the dialog closes.
        /// </summary>
        private void UpdateCrownCommonKey(List<MCrownCommonKey> crownCommonKeys, List<string> groupuuids)
        {
            if (crownCommonKeys == null || crownCommonKeys.Count == 0)
            {
                return;
            }

            foreach (var kw in crownCommonKeys)
            {
                kw.LocalState = MelrorixEnum.ErrorCode.None;
                kw.LocalState = MobileCrownCommonKeyValue.Validate(kw, BAccount.CurrentAccount.domains);
                MobileCrownCommonKeyValue.GetTag(kw);
            }
            // The work lambda calls back through Invoke so that the cache eviction and grid
            // refresh run on the control's thread. The evicted keys come from selectedUuids, not
            // from the uuids of crownCommonKeys.
            iShowStateProgress = new ShowStateProgress("数据更新中...", () =>
            {
                BMobileCrownCommonKey.Update(aDbkey, crownCommonKeys);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
                Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    lock (BMobileCrownCommonKey.bindingDataKey)
                    {
                        foreach (var u in selectedUuids)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(u);
                        }
                    }
                    myDGV_CommonKey.Refresh();
                }));
            });
            iShowStateProgress.ShowDialog();

            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            SetTableEditAreaAfterSelectChange();
        }

        private void UpdatePause(bool pause)
        {
            // Loads the selected entries through GetListPauseByIndex with the target pause flag
            // and sets each one to that flag.
            IList<MCrownCommonKey> mCrownCommonKey = BMobileCrownCommonKey.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);
            List<MCrownCommonKey> updateList = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (var kw in mCrownCommonKey)
            {
                kw.Pause = pause;
                // The tag compares against the backup, so undoing an edit clears it. For example,
                // PauseBackup false and pause true gives Tagged; setting pause back to false gives
                // Normal again.
                kw.PauseTag = kw.Pause == kw.PauseBackup ? MelrorixEnum.ColumnState.Normal : MelrorixEnum.ColumnState.Tagged;
                kw.LocalState = MobileCrownCommonKeyValue.Validate(kw, BAccount.CurrentAccount.domains);
                MobileCrownCommonKeyValue.GetTag(kw);
                updateList.Add(kw);
                if (!grpUuids.Contains(kw.Groupuuid))
                {
                    grpUuids.Add(kw.Groupuuid);
                }
            }
            this.UpdateCrownCommonKey(updateList, new List<string>(grpUuids));
        }

        /// <summary>
        /// Entries with no pictures are skipped, as are entries whose picture of this type already
        /// has this file and entries that have pictures but none of this type.
        /// </summary>
        private void UpdatePicFile(CrownCommonKeyPicType picType, string imageLocation)
        {
            List<MCrownCommonKey> list = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            List<MCrownCommonKey> updateList = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey it in list)
            {
                if (it.PicList != null && it.PicList.Count != 0)
                {
                    // An entry is skipped when its picture of this type already stores exactly
                    // imageLocation. The second query repeats the lookup; SingleOrDefault throws
                    // if an entry has more than one picture of the same type.
                    if (it.PicList.Find((MCrownCommonKeyPic r) => r.PicType == picType) != null && (from MCrownCommonKeyPic pc in it.PicList
                                                                                                    where pc.PicType == picType
                                                                                                    select pc).SingleOrDefault<MCrownCommonKeyPic>().Pic == imageLocation)
                    {
                        continue;
                    }

                    MCrownCommonKeyPic mCrownCommonKeyPic = (from MCrownCommonKeyPic pc in it.PicList
                                                             where pc.PicType == picType
                                                             select pc).SingleOrDefault<MCrownCommonKeyPic>();
                    if (mCrownCommonKeyPic == null)
                    {
                        continue;
                    }
                    // An empty or null location clears the picture. The tag is Normal only if the
                    // backup was empty too.
                    if (string.IsNullOrEmpty(imageLocation))
                    {
                        mCrownCommonKeyPic.Pic = string.Empty;
                        mCrownCommonKeyPic.PicTag = ((mCrownCommonKeyPic.Pic == mCrownCommonKeyPic.PicBackup) ? MelrorixEnum.ColumnState.Normal : MelrorixEnum.ColumnState.Tagged);
                    }
                    else
                    {
                        // The tag is computed from the bare file name before Pic is replaced by
                        // the result of copying the file into the account's local path. Reordering
                        // these lines would change what PicTag compares against.
                        mCrownCommonKeyPic.Pic = Path.GetFileName(imageLocation);
                        mCrownCommonKeyPic.PicTag = ((mCrownCommonKeyPic.Pic == mCrownCommonKeyPic.PicBackup) ? MelrorixEnum.ColumnState.Normal : MelrorixEnum.ColumnState.Tagged);
                        mCrownCommonKeyPic.Pic = MyPicUtils.CopyPicWithMobileEnabled(imageLocation, BAccount.GetLocalPath(mCrownCommonKeyPic.Pic), true);
                    }
                    // Validation uses the EditPageImage validate type, unlike the pause and URL
                    // edits, which use the default.
                    it.LocalState = MobileCrownCommonKeyValue.Validate(it, BAccount.CurrentAccount.domains, MobileCrownCommonKeyValue.ValidateType.EditPageImage);
                    MobileCrownCommonKeyValue.GetTag(it);
                    if (!grpUuids.Contains(it.Groupuuid))
                    {
                        grpUuids.Add(it.Groupuuid);
                    }
                    updateList.Add(it);
                }
            }
            this.UpdateCrownCommonKey(updateList, new List<string>(grpUuids));
            // After the save, another node-group refresh for the same groups is queued on the
            // control's thread.
            this.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
            }));
        }

        private void UpdatePicUrl(CrownCommonKeyPicType picType, string picUrl)
        {
            // The URL is normalised with a protocol prefix first, so the comparison below uses the
            // prefixed form.
            picUrl = GetPicUrlValue(picUrl);
            List<MCrownCommonKey> list = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            List<MCrownCommonKey> updateList = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey it in list)
            {
                if (it.PicList != null && it.PicList.Count != 0)
                {
                    // Entries without any pictures are skipped. If an entry has no picture of this
                    // type, one is created with a new uuid and appended. An entry whose existing
                    // URL already equals picUrl exactly is left out of the update.
                    MCrownCommonKeyPic mCrownCommonKeyPic = it.PicList.Find((MCrownCommonKeyPic r) => r.PicType == picType);
                    if (mCrownCommonKeyPic == null || !(mCrownCommonKeyPic.PicUrl.Equals(picUrl)))
                    {
                        if (mCrownCommonKeyPic == null)
                        {
                            mCrownCommonKeyPic = new MCrownCommonKeyPic();
                            mCrownCommonKeyPic.PicType = picType;
                            mCrownCommonKeyPic.Extraideauuid = it.Extraideauuid;
                            mCrownCommonKeyPic.Picuuid = MyTools.NewGuid();
                            it.PicList.Add(mCrownCommonKeyPic);
                        }
                        // The stored URL is the result of changeCrownCommonKeywordChainUrl. Its
                        // tag uses UrlEqual against the backup instead of plain string equality.
                        mCrownCommonKeyPic.PicUrl = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(picUrl);
                        mCrownCommonKeyPic.PicUrlTag = (MyTools.UrlEqual(mCrownCommonKeyPic.PicUrl, mCrownCommonKeyPic.PicUrlBackup) ? MelrorixEnum.ColumnState.Normal : MelrorixEnum.ColumnState.Tagged);
                        it.LocalState = MobileCrownCommonKeyValue.Validate(it, BAccount.CurrentAccount.domains);
                        MobileCrownCommonKeyValue.GetTag(it);
                        if (!grpUuids.Contains(it.Groupuuid))
                        {
                            grpUuids.Add(it.Groupuuid);
                        }
                        updateList.Add(it);
                    }
                }
            }
            this.UpdateCrownCommonKey(updateList, new List<string>(grpUuids));
        }

        /// <summary>
        /// Prefixes HTTP_URL_PROTOCOL unless the value already starts with the HTTP or HTTPS
        /// protocol constant. For example, an input starting with HTTPS_URL_PROTOCOL is returned
        /// unchanged. Null and empty values are returned as they are.
        /// </summary>
        private static string GetPicUrlValue(string picUrl)
        {
            if (!string.IsNullOrEmpty(picUrl))
            {
                if ((!picUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)) && (!picUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)))
                {
                    picUrl = CpcConstants.HTTP_URL_PROTOCOL + picUrl;
                }
            }

            return picUrl;
        }

        private void myDGV_CommonKeywords_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report -1 indices and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            string extraideauuid = this.myDGV_CommonKey["C_ID", e.RowIndex].Value.ToString();
            // Navigation happens only for rows whose uuid is in the binding cache. The entry is
            // then reloaded so its plan and group can be expanded in the account tree.
            if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(extraideauuid))
            {
                MCrownCommonKey mCrownCommonKeyword = BMobileCrownCommonKey.GetExtraideaByID(aDbkey, extraideauuid);
                if (mCrownCommonKeyword != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, mCrownCommonKeyword.Planuuid, mCrownCommonKeyword.Groupuuid);
                }
            }
        }

        private void myDGV_CommonKeywords_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a different cell while one is being edited restores the grid's display
            // before the click is processed.
            if (this.myDGV_CommonKey.IsCurrentCellInEditMode)
            {
                if ((e.ColumnIndex != this.myDGV_CommonKey.CurrentCell.ColumnIndex) || (e.RowIndex != this.myDGV_CommonKey.CurrentCell.RowIndex))
                {
                    this.recoverDispalyAfterEdit();
                }
            }
            if (e.Button == MouseButtons.Right)
            {
                // The row index is stored for the context menu and can be -1 when a header is
                // right-clicked; button states are recomputed from it.
                this.rightClickRowIndex = e.RowIndex;
                this.UpdateButtonState();
            }
            // Shift plus left click marks a multi-select, as select-all does.
            if ((e.Button == MouseButtons.Left) && ((ModifierKeys & Keys.Shift) == Keys.Shift))
            {
                this.MultiSelected = true;
            }
        }

        private void myDGV_CommonKeywords_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            // extraIdeaIndexList maps grid rows to entry uuids; rows past its end are ignored.
            if (e.RowIndex > BMobileCrownCommonKey.extraIdeaIndexList.Count - 1)
            {
                return;
            }
            string extraideauuid = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];

            // 根据不同的列ID，从响应行取出的不同数量的subchain（列ID分别是C_Page1 C_Page2 C_Page3）
            List<CrownCommonKeySubchainRank> subchainranks = new List<CrownCommonKeySubchainRank>();
            this.AddSubChainRanks(e, subchainranks);

            // Columns other than the three page columns add no ranks, so no tooltip is set for
            // them.
            if (subchainranks.Count <= 0)
            {
                return;
            }

            // Only the subchains whose rank belongs to the hovered page column are kept, then
            // sorted by rank so the site text comes before the descriptions and chains. Subchains
            // with empty names are left out of the tooltip.
            List<MCrownCommonKey> list = BMobileCrownCommonKey.GetSubchainsByUuids(aDbkey, new List<string> { extraideauuid });
            if (list == null || list.Count <= 0 || list[0].SubchainList == null)
                return;
            // 从匹配哪些subchain
            List<MCrownCommonKeySubchain> subchain = (from r  in (list[0].SubchainList)
                                                      select r)
                                                      .Where(r => subchainranks.Contains(r.Rank))
                                                      .ToList();
            subchain.Sort((x, y) => x.Rank.CompareTo(y.Rank));
            if (subchain == null || subchain.Count <= 0)
            {
                return;
            }
            string str = string.Empty;
            foreach (var m in subchain)
            {
                if (!string.IsNullOrEmpty(m.Name))
                {
                    str = GetText(str, m);
                }
            }
            this.myDGV_CommonKey[e.ColumnIndex, e.RowIndex].ToolTipText = str;
        }

        /// <summary>
        /// 添加相应的子链内容
        /// </summary>
        private void AddSubChainRanks(DataGridViewCellEventArgs e, List<CrownCommonKeySubchainRank> subchainranks)
        {
            // Each page column maps to its nine subchain ranks: site text, three descriptions, two
            // chains and three chain descriptions.
            string dateColName = myDGV_CommonKey.Columns[e.ColumnIndex].Name;
            switch (dateColName)
            {
                case "C_Page1":
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1SiteText);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1DescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1DescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1DescThree);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1ChainOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1ChainTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1ChainDescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1ChainDescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page1ChainDescThree);
                    break;
                case "C_Page2":
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2SiteText);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2DescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2DescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2DescThree);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2ChainOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2ChainTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2ChainDescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2ChainDescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page2ChainDescThree);
                    break;
                case "C_Page3":
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3SiteText);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3DescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3DescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3DescThree);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3ChainOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3ChainTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3ChainDescOne);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3ChainDescTwo);
                    subchainranks.Add(CrownCommonKeySubchainRank.Page3ChainDescThree);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends one tooltip line per subchain. Site-text ranks add only the name and a newline;
        /// other ranks add the name and URL separated by a space. For example, Name "A" and Url "u"
        /// give "A u\r\n".
        /// </summary>
        private static string GetText(string text, MCrownCommonKeySubchain subchain)
        {
            //页1标题和页2标题，页3标题不管有无链接都加换行
            if (subchain.Rank == CrownCommonKeySubchainRank.Page1SiteText ||
                    subchain.Rank == CrownCommonKeySubchainRank.Page2SiteText ||
                    subchain.Rank == CrownCommonKeySubchainRank.Page3SiteText
                    )
            {
                // The assignment also writes the newline-suffixed name back into subchain.Name on
                // the loaded object.
                text = text + (subchain.Name = subchain.Name + Environment.NewLine);
            }
            else
            {
                text = text + string.Format("{0} {1}\r\n", subchain.Name, subchain.Url);
            }
            return text;
        }


        private void myDGV_CommonKeywords_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a new column starts at ascending order, and clicking the same column again
            // toggles it. For example, Pause gives ASC, Pause again gives DESC, and then Status
            // gives ASC.
            if (this.lastOrderColumnName != myDGV_CommonKey.Columns[e.ColumnIndex].DataPropertyName)
            {
                this.tempOrder = Order.ASC;
            }
            else
            {
                this.tempOrder = this.tempOrder.Equals(Order.ASC) ? Order.DESC : Order.ASC;
            }
            this.lastOrderColumnName = myDGV_CommonKey.Columns[e.ColumnIndex].DataPropertyName;
            // Status sorts by LOCSTATE and Pause by PAUSE. Any other column sorts by CREATETIME
            // and then ORDERBYINDEX, both in the same direction.
            this.sqlSorts.Clear();
            switch (myDGV_CommonKey.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "Status":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ECrownCommonKey.LOCSTATE.ToString(), Order = this.tempOrder });
                    break;
                case "Pause":
                    this.sqlSorts.Add(new SqlSort { ColumnName = ECrownCommonKey.PAUSE.ToString(), Order = this.tempOrder });
                    break;
                default:
                    this.sqlSorts.Add(new SqlSort { ColumnName = ECrownCommonKey.CREATETIME.ToString(), Order = this.tempOrder });
                    this.sqlSorts.Add(new SqlSort { ColumnName = ECrownCommonKey.ORDERBYINDEX.ToString(), Order = this.tempOrder });
                    break;
            }
            // A due time of 0 with a period of -1 makes the timer fire once immediately, which
            // starts the reload with the new sort.
            this.runWorkerAsyncTimer.Change(0, -1);
        }

        /// <summary>
        /// Configures each editing control as the grid shows it. The iEventCombox and iEventTextBox
        /// flags alternate so that the combo box's SelectionChangeCommitted handler and the text
        /// box's Leave handler are each attached once between switches. DataGridView reuses its
        /// editing controls, so attaching on every show would fire a handler repeatedly.
        /// </summary>
        private void myDGV_CommonKeywords_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
            {
                var cbbitems = e.Control as ComboBox;

                // The dropdown's items are replaced with a copy of cbPause's items, and the column
                // index is stored in its Tag.
                cbbitems.Items.Clear();
                var cbbPAuseItems = new object[cbPause.Items.Count];
                cbPause.Items.CopyTo(cbbPAuseItems, 0);
                cbbitems.Items.AddRange(cbbPAuseItems);
                cbbitems.DropDownStyle = ComboBoxStyle.DropDownList;
                cbbitems.Tag = dataGridView.CurrentCell.ColumnIndex;
                if (iEventCombox)
                {
                    cbbitems.SelectionChangeCommitted += new EventHandler(this.cbPause_SelectionChangeCommitted);
                    iEventCombox = false;
                    iEventTextBox = true;
                }
            }
            else if (e.Control.GetType() == typeof(MyDataGridViewTextAndImageCell.DataGridViewMyTextAndImageEditingControl) && iEventTextBox)
            {
                this.editTextBox = (e.Control as MyTextBox);
                this.editTextBox.Leave += new EventHandler(this.tb_Leave);
                iEventTextBox = false;
                iEventCombox = true;
            }
            // The rest of the setup is chosen by the current column's data property.
            switch (dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "Pause":
                    (e.Control as ComboBox).Text = dataGridView.CurrentCell.Value.ToString();
                    break;
                case "Page1PicUrl":
                    // Each picture-URL column renames the shared editing text box and sets its
                    // MaxLength and Tag to the matching EType, then hooks tbUrl_TextChanged.
                    this.editTextBox = (e.Control as MyTextBox);
                    this.editTextBox.Name = "tbPic1Url";
                    this.editTextBox.MaxLength = this.tbPic1Url.MaxLength;
                    this.editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page1PicUrl;
                    this.editTextBox.TextChanged += new EventHandler(this.tbUrl_TextChanged);
                    break;
                case "Page2PicUrl":
                    this.editTextBox = (e.Control as MyTextBox);
                    this.editTextBox.Name = "tbPic2Url";
                    this.editTextBox.MaxLength = this.tbPic2Url.MaxLength;
                    this.editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page2PicUrl;
                    this.editTextBox.TextChanged += new EventHandler(this.tbUrl_TextChanged);
                    break;
                case "Page3PicUrl":
                    this.editTextBox = (e.Control as MyTextBox);
                    this.editTextBox.Name = "tbPic3Url";
                    this.editTextBox.MaxLength = this.tbPic1Url.MaxLength;
                    this.editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page3PicUrl;
                    this.editTextBox.TextChanged += new EventHandler(this.tbUrl_TextChanged);
                    break;
                case "GroupCount":
                    // The group column opens a modal effect selector limited to the group level
                    // and seeded with the uuids from GetGroupUUIDs. Its choice comes back through
                    // UpdateBind, and the grid display is restored once the dialog closes.
                    var MltiInputWin = IoC.Get<EffectSelectorViewModel>();
                    MltiInputWin.SelecteEffectCallback = new DelegateIntStringsDisplayHandler(UpdateBind);
                    IEnumerable<string> uuids = null;
                    uuids = GetGroupUUIDs(uuids);
                    MltiInputWin.SetAvailableLevels(new MelrorixEnum.MaterialStyleGrpLevel[] { MelrorixEnum.MaterialStyleGrpLevel.GRP });
                    MltiInputWin.Init(MelrorixEnum.MaterialType.MOBILE_CROWN_COMMON_KEYWORD, MelrorixEnum.MaterialStyleGrpLevel.GRP, uuids);
                    var win = IoC.Get<IWindowManager>();
                    win.ShowDialog(MltiInputWin);
                    recoverDispalyAfterEdit();
                    break;
                default:
                    break;
            }
        }
    }
}
