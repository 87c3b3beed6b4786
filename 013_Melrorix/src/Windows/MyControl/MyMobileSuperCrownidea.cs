/*
 * Serves the mobile super crown idea grid, which is filled on request, and the toolbar actions
 * over it. CellValueNeeded maps each row index to a uuid through
 * BMobileSuperCrownidea.superCrownIdeaIndexList. It takes that uuid's DataRow from the shared
 * bindingDataKey cache, or loads it from the database, and CellFormatting then turns the raw
 * values into icons, localized text and row styles. Restore and delete ask for confirmation and
 * change the stored rows, then either reload the list or refresh the grid, the tab error flag and
 * the buttons. The selection read by getExtraideauuids fills selectedUuids, which both the cell
 * images and the button logic depend on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using Melrorix.MyControl.MyControl;
using System.Linq;
using RENNOTIA.Bll.ModelService;
using System.Data;
namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSuperCrownidea : UserControl, IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
        private void myDGV_mobileSuperCrownidea_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // A virtual-mode request can arrive for a row index past the current RowCount while
            // the grid is shrinking. The visibility change is posted with BeginInvoke so the row
            // collection is not modified inside the value event, and made only if the row is
            // there by then.
            if (e.RowIndex >= myDGV_mobileSuperCrownidea.RowCount)
            {
                //  该行赋值null，避免移动滚动条时，索引不同步  
                myDGV_mobileSuperCrownidea.BeginInvoke(new MyDelegate(delegate
                {
                    // When the posted call runs, a row that exists again is shown only if it is
                    // row 0 and the grid has more than one row; any other index is hidden. For
                    // example, a request for row 3 while the grid drops to 2 rows does nothing,
                    // since 3 is not below 2.
                    if (e.RowIndex < myDGV_mobileSuperCrownidea.RowCount)
                        myDGV_mobileSuperCrownidea.Rows[e.RowIndex].Visible = (e.RowIndex == 0) && (myDGV_mobileSuperCrownidea.RowCount > 1);
                }
                ));
                return;
            }
            // The grid's RowCount and the index list are kept apart, so a row can exist before its
            // uuid does; such a cell gets no value for this request.
            if (e.RowIndex > BMobileSuperCrownidea.superCrownIdeaIndexList.Count - 1)
            {
                return;
            }
            string aSupercrownideaUuid = BMobileSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];//获取当前行的 的uuid
            DataRow row = null;
            // The restore and delete workers drop rows from this cache under its lock, so it is
            // read and filled here under the same lock.
            lock (BMobileSuperCrownidea.bindingDataKey)
            {
                // A hit returns the cached DataRow, which may be null if an earlier load found
                // nothing, because misses are cached too.
                if (aSupercrownideaUuid != null && BMobileSuperCrownidea.bindingDataKey.ContainsKey(aSupercrownideaUuid))
                {
                    row = BMobileSuperCrownidea.bindingDataKey[aSupercrownideaUuid];
                }
                else
                {
                    // On a miss the row is loaded by its uuid, and only the first row of the
                    // result is used.
                    DataTable dt = BMobileSuperCrownidea.GetTableALL(aDbkey, null, new string[] { aSupercrownideaUuid });
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        row = dt.Rows[0];
                    }
                    // The key was just found absent under the same lock, so Remove normally
                    // returns false and the loaded row, or null when the query returned nothing,
                    // is added under the uuid. The restore and delete paths remove keys so that
                    // the next request loads the row again.
                    if (!BMobileSuperCrownidea.bindingDataKey.Remove(aSupercrownideaUuid))
                    {
                        BMobileSuperCrownidea.bindingDataKey.Add(aSupercrownideaUuid, row);//存储uuid，和datarow的值
                    }
                    else
                    {
                        BMobileSuperCrownidea.bindingDataKey[row["Extraideauuid"].ToString()] = row;
                    }
                }
            }
            // Values are picked by the column's DataPropertyName, while CellFormatting below
            // switches on the column's Name, which carries a C_ prefix.
            string ColumnName = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].DataPropertyName;
            if (row != null)
            {
                switch (ColumnName)
                {
                    // Composite cell: the activity name on the first line, then its three mobile
                    // subchains joined by single spaces on the second line.
                    case "Activity1Text":
                        e.Value = row["Activity1Name"].ToString() + Environment.NewLine + row["MobileActivity1Subchain1"].ToString() +
                            " " + row["MobileActivity1Subchain2"].ToString() + " " + row["MobileActivity1Subchain3"].ToString();
                        break;
                    case "Activity2Text":
                        e.Value = row["Activity2Name"].ToString() + Environment.NewLine + row["MobileActivity2Subchain1"].ToString() +
                            " " + row["MobileActivity2Subchain2"].ToString() + " " + row["MobileActivity2Subchain3"].ToString();
                        break;
                    // Four subchain names, one per line, so the cell shows four lines of text.
                    case "TextSubchains":
                        e.Value = row["Subchain1Name"].ToString() + Environment.NewLine + row["Subchain2Name"].ToString() +
                            Environment.NewLine + row["Subchain3Name"].ToString() + Environment.NewLine + row["Subchain4Name"].ToString();
                        break;
                    default:
                        // Any other column maps straight to the DataRow column of the same name;
                        // if the table has no such column the cell gets no value.
                        if (row.Table.Columns.Contains(ColumnName))
                        {
                            e.Value = row[ColumnName].ToString();
                        }
                        break;
                }
                // Only the custom cell types carry ShowImage. These images show only for a
                // selected cell in a one-row selection, so a selection of several rows shows none
                // of them.
                MyDataGridViewTextAndImageCell TextAndImageCell = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (TextAndImageCell != null)
                {
                    switch (ColumnName)
                    {
                        case "MobileActivity1PicUrl":
                        case "MobileActivity2PicUrl":
                            // For the activity picture columns the row's MobileStyle must also be
                            // "2"; a single selected row with any other style shows no image.
                            bool isStrongStyle = row["MobileStyle"].ToString() == "2";
                            TextAndImageCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && TextAndImageCell.Selected && isStrongStyle;
                            break;
                        case "PicUrl":
                        case "Activity1Text":
                        case "Activity2Text":
                        case "TextSubchains":
                            //  该列显示图片应该考虑单元格数据是否为null
                            //  图片是否选取操作的图片
                            TextAndImageCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && TextAndImageCell.Selected;
                            break;
                        case "Status":
                            //  绘制图标应做个判定
                            TextAndImageCell.ShowImage = MyConvert.ToInt(e.Value) == 71;
                            break;
                        case "ShadowStatus":
                            // Any non-empty shadow status shows its icon.
                            TextAndImageCell.ShowImage = string.Empty != e.Value.ToString();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    MyDataGridViewImageDropDownCell ImageDropDownCell = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (ImageDropDownCell != null)
                    {
                        string Name = ColumnName;
                        switch (Name)
                        {
                            case "Pause":
                                // The Pause drop-down shows its image under the same single-row
                                // selection rule as the text cells.
                                ImageDropDownCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && ImageDropDownCell.Selected;
                                break;
                        }
                    }
                }
            }
            if (row != null)
            {
                // The row's Tag sets the font of the whole row, and it is set again on every value
                // request for any of the row's cells.
                OnlineType aRowState = (OnlineType)MyConvert.ToInt(row["Tag"]);
                //根据创意所在的备选/暂停/推广的状态设置字符颜色，2017-02-07
                myDGV_mobileSuperCrownidea.Rows[e.RowIndex].DefaultCellStyle.Font = Melrorix.Windows.MyClass.Common.GetTreeViewFontStyle(aRowState);
            }
        }
        private void myDGV_mobileSuperCrownidea_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null values are left to the grid's default formatting.
            if (e.Value == null)
            {
                return;
            }
            if (myDGV_mobileSuperCrownidea.Rows.Count < e.RowIndex)
            {
                return;
            }
            string Name = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name;
            switch (Name)
            {
                case "C_LocalState":
                    // Only values that match rex are converted to an ErrorCode; empty or
                    // non-matching values get the blank image.
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                    }
                    else
                    {
                        ErrorCode aLocalState = (ErrorCode)MyTools.MyToInt32(e.Value);
                        DataGridViewCell Cell = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex];
                        // The tooltip carries the message text for the error code, taken from the
                        // cell's own value.
                        Cell.ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(Cell.Value));
                        switch (aLocalState)
                        {
                            // OK shows the blank image and the normal text colour; any other code
                            // shows the error icon and turns the row's text light coral.
                            case ErrorCode.OK:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                myDGV_mobileSuperCrownidea.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                                break;
                            default:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                                myDGV_mobileSuperCrownidea.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                                break;
                        }
                    }
                    break;
                case "C_Img":
                    if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                    {
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                    }
                    else
                    {
                        // The same rex check guards the conversion to OnlineType, and the icon
                        // shows the row's pending change.
                        OnlineType state = (OnlineType)MyTools.MyToInt32(e.Value);
                        switch (state)
                        {
                            //不需修改
                            case OnlineType.Normal:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                // Normal gives every cell in the row a fresh style and makes the
                                // row editable again, which undoes the grey read-only look that a
                                // Delete row gets below.
                                foreach (DataGridViewCell item in myDGV_mobileSuperCrownidea.Rows[e.RowIndex].Cells)
                                {
                                    item.Style = new DataGridViewCellStyle();
                                }
                                //20160322
                                if (myDGV_mobileSuperCrownidea.Rows[e.RowIndex].ReadOnly)
                                {
                                    myDGV_mobileSuperCrownidea.Rows[e.RowIndex].ReadOnly = false;
                                }
                                break;
                            case OnlineType.Add:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                                break;
                            case OnlineType.Alter:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                                break;
                            case OnlineType.Delete:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                                // A row marked for deletion is greyed cell by cell and made
                                // read-only, so it can't be edited while it stays marked.
                                foreach (DataGridViewCell item in myDGV_mobileSuperCrownidea.Rows[e.RowIndex].Cells)
                                {
                                    item.Style = new DataGridViewCellStyle() { ForeColor = Color.Gray };
                                }
                                //20160322
                                myDGV_mobileSuperCrownidea.Rows[e.RowIndex].ReadOnly = true;
                                break;
                            default:
                                // Any other OnlineType, such as Initialization, shows the error
                                // icon.
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                                break;
                        }
                        // Marks the value as final, so the grid applies no further conversion to
                        // the image.
                        e.FormattingApplied = true;
                    }
                    break;
                case "C_Pause":
                    // Values that already equal one of the two localized pause strings are left
                    // alone; anything else is read as a bool and turned into its string.
                    if (e.Value.ToString() != Melrorix.Language.AppSetting.SuperCrownideaPauseTrueString && e.Value.ToString() != Melrorix.Language.AppSetting.SuperCrownideaPauseFalseString)
                    {
                        e.Value = SuperCrownideaValue.PauseStr(MyConvert.ToBool(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
                case "C_Style":
                    if (e.Value.ToString() != Melrorix.Language.AppSetting.MobileSuperCrownideaNormalStyleString && e.Value.ToString() != Melrorix.Language.AppSetting.MobileSuperCrownideaStrongStyleString)
                    {
                        e.Value = SuperCrownideaValue.MobileStyleStr(MyConvert.ToInt(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
                case "C_Status":
                case "C_ShadowStatus":
                    // Empty status text is kept as it is; anything else goes through
                    // GetValue.StatusValue.
                    if (!e.Value.Equals(""))
                    {
                        e.Value = GetValue.StatusValue(e.Value);
                    }
                    break;
                case "C_Pic":
                case "C_Activity1Pic":
                case "C_Activity2Pic":
                    // Picture columns hold a path, which is resolved to a local file and loaded as
                    // the displayed image.
                    e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                    break;
            }
        }
        private void myButton1_Click(object sender, EventArgs e)
        {
            // Right-aligns the menu under the button. With the button at X 100 and 80 wide and the
            // menu 150 wide, the menu opens at X 30, just below the button's bottom edge.
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }
        internal void btAdd_Click(object sender, EventArgs e)
        {
            new MyMobileSuperextraideaAdds().ShowDialog(this);
        }
        internal void btDel_Click(object sender, EventArgs e)
        {
            MobileSupercrownideaDelete();
        }
        public void MobileSupercrownideaRestore()
        {
            // Confirmation is asked before the selection is checked, so with nothing selected the
            // user still confirms and then nothing happens.
            MyMessageDialog MyConfirmDel = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != MyConfirmDel.ShowDialog())
            {
                return;
            }
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            // The selection is copied to an array first, so the restore works on this set even if
            // selectedUuids changes meanwhile.
            string[] uuids = selectedUuids.ToArray();
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
            }
            sqlSorts.Clear();
            // The shared sort list is replaced by a single rule: Pause, descending.
            sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ESuperCrownidea.Pause.ToString(), Order = Order.Desc});
            // Batches larger than MaxCountShowMessage run through a modal ShowStateProgress
            // dialog; smaller ones run directly here.
            if (uuids.Length > MaxCountShowMessage)
            {
                iShowStateProgress = new ShowStateProgress("超级皇冠创意还原中...", delegate
                {
                    SupercrownideaRestore(uuids);
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SupercrownideaRestore(uuids);
            }
            // IsRecovLoading is set by SupercrownideaRestore when locally added rows were deleted,
            // so the list is reloaded through Loading instead of only being repainted.
            if (IsRecovLoading)
            {
                //20160322
                Loading();
                return;
            }
            UpdateTabErrorInfo();
            myDGV_mobileSuperCrownidea.Refresh();
            SetMobileSupercrownideaControlInfo();
        }

        private void SupercrownideaRestore(string[] uuids)
        {
            // Loads the model objects for the chosen uuids. Each one is either rolled back from
            // its backup fields or, if it is in Add or Initialization state, deleted.
            IList<MSuperCrownidea> aList = BMobileSuperCrownidea.GetListRestoreByIndex(aDbkey, uuids);
            List<MSuperCrownidea> aUploadList = new List<MSuperCrownidea>();
            List<string> aRecoveryList = new List<string>();
            // One timestamp is shared by every item restored in this batch.
            DateTime UpdateTime = DateTime.Now;
            // The groups of all loaded items are collected so the tree update at the end covers
            // every group touched, while grpUuidsToValidate holds only the groups of deleted
            // items.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea item in aList)
            {
                grpUuids.Add(item.Groupuuid);
            }
            List<string> grpUuidsToValidate = new List<string>();
            foreach (var item in aList)
            {
                switch (item.Tag)
                {
                    // Altered or deleted items get back their backup values for Pause, every
                    // picture and every subchain, with each column tag set to OK. They then become
                    // Normal and are validated again against the account's domains.
                    case OnlineType.Alter:
                    case OnlineType.Delete:
                        item.Pause = item.PauseBackup;
                        item.PauseTag = ColumnState.OK;
                        if (item.PicList != null && item.PicList.Count>0)
                        {
                            foreach (var picItem in item.PicList)
                            {
                                picItem.Pic = picItem.PicBackup;
                                picItem.PicTag = ColumnState.OK;
                                //20150626  添加图片地址
                                picItem.PicUrl = picItem.PicUrlBackup;
                                picItem.PicUrlTag = ColumnState.OK;
                            }
                        }
                        if (item.SubchainList != null && item.SubchainList.Count > 0)
                        {
                            foreach (var Item in item.SubchainList)
                            {
                                Item.Name = Item.NameBackup;
                                Item.NameTag = ColumnState.OK;
                                Item.Url = Item.UrlBackup;
                                Item.UrlTag = ColumnState.OK;
                            }
                        }
                        item.Tag = OnlineType.Normal;
                        item.UpdateTime = UpdateTime;
                        item.LocalState = MobileSuperCrownideaValue.Validate(item, BAccount.CurrentAccount.domains);
                        aUploadList.Add(item);
                        // Dropping the cached DataRow under the grid's lock makes CellValueNeeded
                        // load the restored row on its next request.
                        lock (BMobileSuperCrownidea.bindingDataKey)
                        {
                            BMobileSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);
                        }
                        IsRecovLoading = false;
                        break;
                    // Items in Add or Initialization state are not rolled back: restoring them
                    // deletes them, and their groups are passed to DataValidation.
                    case OnlineType.Add:
                    case OnlineType.Initialization:
                        aRecoveryList.Add(item.Extraideauuid);
                        grpUuidsToValidate.Add(item.Groupuuid);
                        IsRecovLoading = true;
                        break;
                    default:
                        break;
                }
            }
            // IsRecovLoading is set item by item, so after the loop it follows the last item, and
            // this check makes it true whenever any item was deleted. Example: an Add item then an
            // Alter item leave it false after the loop, and this sets it back to true.
            if (aRecoveryList.Count > 0)
            {
                IsRecovLoading = true;
            }
            // Deletions run first, then updates, then validation of the deleted items' groups; any
            // of these arrays may be empty.
            BMobileSuperCrownidea.DeleteById(aDbkey, aRecoveryList.ToArray());
            BMobileSuperCrownidea.Update(aDbkey, aUploadList);
            BMobileSuperCrownidea.DataValidation(aDbkey, grpUuidsToValidate.ToArray());
            // The group tree update is posted with BeginInvoke, so it runs on this control's UI
            // thread whichever thread runs the restore.
            BeginInvoke(new MyDelegate(delegate {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid,
                    new List<string>(grpUuids));
            }));
        }
        internal void btRestore_Click(object sender, EventArgs e)
        {
            MobileSupercrownideaRestore();
        }
        public List<string> getExtraideauuids()
        {
            List<string> idList = new List<string>();
            // When the selection covers at least as many rows as the index list, the whole list is
            // copied without walking the rows.
            if (myDGV_mobileSuperCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BMobileSuperCrownidea.superCrownIdeaIndexList.Count)
            {
                return idList = BMobileSuperCrownidea.superCrownIdeaIndexList.ToList();
            }
            int nextCount = 0;
            // Starting at -1 lets GetNextRow find row 0. After each hit, i is set to one before
            // the hit, so the loop's i++ lands on it and the next search starts after it. Example:
            // with rows 2 and 5 selected, the search from -1 finds 2, from 2 finds 5 and from 5
            // finds -1 and stops, giving the uuids at indexes 2 and 5.
            for (int i = -1; i < BMobileSuperCrownidea.superCrownIdeaIndexList.Count; i++)//第一个-1很重要
            {
                nextCount = myDGV_mobileSuperCrownidea.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (nextCount == -1)
                {
                    break;
                }
                idList.Add(BMobileSuperCrownidea.superCrownIdeaIndexList[nextCount]);
                i = nextCount - 1;
            }
            return idList;
        }
        public void MobileSupercrownideaDelete()
        {
            MyMessageDialog myMessage = new MyMessageDialog(AppErrors.MySupercrownidea_DeleteSupercrownidea_Title,
                string.Format(AppErrors.MyMain_IsDeleteAPGKI_Content, AppErrors.System_Supercrownidea_Content), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != myMessage.ShowDialog())
            {
                return;
            }
            // Unlike restore, delete always runs through the progress dialog, with DelOrRecover as
            // the work, whatever the size of the selection.
            iShowStateProgress = new ShowStateProgress("移动超级皇冠创意删除中...", DelOrRecover);
            iShowStateProgress.ShowDialog();
            // When the delete needs a reload, Loading replaces the list and the refresh below is
            // skipped.
            if (IsDeleteLoading)
            {
                Loading();
                return;
            }
            myDGV_mobileSuperCrownidea.Refresh();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }
        /// <summary>
        /// 清空所有相关元素的内容
        /// </summary>
        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// 设置工具栏的按钮状态
        /// </summary>
        public void UpdateButtonState()
        {
            MyLog.Windows.Print.Debug("Begin IsButtonState");
            // Both buttons start disabled, and each tag found in the selection may enable delete
            // or restore.
            bool aDel = false;
            bool aRecover = false;
            bool Enabled = !MyApplication.EditModel.IsEmpty;
            // The grid's filter state and the button label follow
            // BMobileSuperCrownidea.FilterEnabled. Each filterable header is marked as filtered
            // when CurrentFilters has an entry under its column name.
            myDGV_mobileSuperCrownidea.SetFilter(BMobileSuperCrownidea.FilterEnabled);
            btFilter.Text = BMobileSuperCrownidea.FilterEnabled ? "隐藏筛选" : "筛选";
            MyDataGridViewAutoFilterColumnHeaderCell filterHeader;
            foreach (DataGridViewColumn item in myDGV_mobileSuperCrownidea.Columns)
            {
                filterHeader = item.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (filterHeader != null)
                {
                    filterHeader.Filtered = BMobileSuperCrownidea.CurrentFilters.ContainsKey(item.Name);
                }
            }
            // The dictionary only records which OnlineType values occur in the selection; every
            // value stored is 1.
            Dictionary<OnlineType, int> aMapOnlineState = new Dictionary<OnlineType, int>();
            // The error list is rebuilt from the distinct local states of the selection, leaving
            // out ErrorCode.OK.
            myErrorMessagecs_content.ListMessageClear();
            HashSet<int> s1 = BMobileSuperCrownidea.isHaveOtherLocalState(aDbkey, selectedUuids);
            foreach (var item in s1)
            {
                if (item != (int)(ErrorCode.OK))
                {
                    myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)item);
                }
            }
            if (BMobileSuperCrownidea.isHaveTag(aDbkey, OnlineType.Normal, selectedUuids))//判断待编辑列表有无状态为："正常"的对象
            {
                aMapOnlineState.Add(OnlineType.Normal, 1);
            }
            if (BMobileSuperCrownidea.isHaveTag(aDbkey, OnlineType.Add, selectedUuids))
            {
                aMapOnlineState.Add(OnlineType.Add, 1);
            }
            if (BMobileSuperCrownidea.isHaveTag(aDbkey, OnlineType.Alter, selectedUuids))
            {
                aMapOnlineState.Add(OnlineType.Alter, 1);
            }
            if (BMobileSuperCrownidea.isHaveTag(aDbkey, OnlineType.Delete, selectedUuids))
            {
                aMapOnlineState.Add(OnlineType.Delete, 1);
            }
            // Normal allows delete, Add or Alter allow both, and Delete allows only restore.
            // Example: a selection holding one Normal row and one Delete row enables both buttons.
            foreach (OnlineType item in aMapOnlineState.Keys)
            {
                switch (item)
                {
                    case OnlineType.Normal:
                        aDel = true;
                        break;
                    case OnlineType.Add:
                    case OnlineType.Alter:
                        aDel = true;
                        aRecover = true;
                        break;
                    case OnlineType.Delete:
                        aRecover = true;
                        break;
                    case OnlineType.Initialization:
                    default:
                        break;
                }
            }
            // Shadow deletion needs a deletable selection and HaveShadow. The button changes are
            // posted with BeginInvoke so they run on the UI thread.
            bool aHaveShadow = HaveShadow();
            BeginInvoke(new MyDelegate(delegate
            {
                btDel.Enabled = aDel;
                btRestore.Enabled = aRecover;
                btDeleteShadow.Enabled = aDel && aHaveShadow;
                myErrorMessagecs_content.RefreshErrorMessage();
            }
            ));
        }
        public void UpdateTabErrorInfo()
        {
            // The key is rebuilt from the current user's account each time. With no current user
            // the earlier key is kept, and only a null key stops the update.
            if (BUser.CurrentUser != null) aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            if (aDbkey == null)
            {
                return;
            }
            // The tab's error flag is computed and set on the tab bar's own thread through its
            // BeginInvoke.
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(delegate
            {
                MyApplication.C_TabBar.UpdateTabError(TabItem.MobileSupercrownidea, BMobileSuperCrownidea.isHaveOtherLocalState(aDbkey, ErrorCode.OK));
            }));
        }

        /// <summary>
        /// 设置修改区域的信息
        /// </summary>
        private void SetMobileSupercrownideaControlInfo()
        {
            // The selection is read again from the grid, so the edit area, the count and the
            // buttons all follow the rows selected now.
            selectedUuids = getExtraideauuids();
            if (selectedUuids != null && selectedUuids.Count > 0)
            {
                SetTableEditAreaAfterSelectChange();
            }
            else
            {
                // With no selection the edit area is emptied and disabled.
                ShowNullInfo(string.Empty);
                panel_edit.Enabled = false;
            }
            if (BMobileSuperCrownidea.superCrownIdeaIndexList != null)
            {
                // Shows selected over total, for example 3/120 when three of 120 rows are
                // selected.
                lbCount.Text = myDGV_mobileSuperCrownidea.Rows.GetRowCount(DataGridViewElementStates.Selected).ToString() + "/" + BMobileSuperCrownidea.superCrownIdeaIndexList.Count.ToString();
            }
            UpdateButtonState();
        }
    }
}
