/*
 * Runs the editing side of a grid of super-brand ideas, where each idea carries a ranked list of
 * subchain entries and one picture. Clicking a column header builds a FilterMultiSelectType,
 * stores it in BSuperCrownidea.FilterMultiSettings under the column name, and opens a popup whose
 * SetFilter callback receives the result. Buttons and clicks on cell icons reload the selected
 * ideas by aDbkey and selectedUuids and open a dialog on one rank range (1–4, 5–6, or 7 and up).
 * Changed names and URLs are marked Updated and passed to UpdateSupercrownidea. Picture upload and
 * delete copy or clear the file, recompute validation, save, and drop the ideas' cached rows from
 * BSuperCrownidea.bindingDataKey before the grid is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model;
using Melrorix.Windows;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConst.Validator;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.Common;
using System.Linq;
using Melrorix.Present.ViewInterface;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyControl.Filter;
using System.Text;
using Melrorix.Language;
using System.Data;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 超级品牌推荐Idea
    /// </summary>
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// Opens the filter popup for an auto-filter header; headers of any other cell type are
        /// ignored. The settings object is registered for every auto-filter column, but a popup is
        /// shown only for the columns named in the switch.
        /// </summary>
        void myDGV_supercrownIdea_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell cell = myDGV_superCrownidea.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            curHeaderCell = cell;
            if (cell != null)
            {
                //显示与这个表头关联的筛选窗体.
                FilterPopupForm fp = null;
                // The header text plus a colon becomes the popup's caption.
                string cellText = myDGV_superCrownidea.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType multiSelectType = new FilterMultiSelectType();
                multiSelectType.ColName = myDGV_superCrownidea.Columns[e.ColumnIndex].Name;
                // The default database field is the column name without its "C_" prefix, so
                // "C_GroupName" gives "GroupName". The cases below override it where the grid
                // column and the stored field differ.
                multiSelectType.DBField = multiSelectType.ColName.Replace("C_", "");
                switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                {
                    // The five extra column-name columns, the subchain column and the activity
                    // column all filter on the same SubchainList field with a plain-text popup.
                    case "C_Column1Name":
                    case "C_Column2Name":
                    case "C_Column3Name":
                    case "C_Column4Name":
                    case "C_Column5Name":
                        multiSelectType.DBField = "SubchainList";
                        fp = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    case "C_SubchainName":
                        multiSelectType.DBField = "SubchainList";
                        fp = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    case "C_ActivityName":
                        multiSelectType.DBField = "SubchainList";
                        fp = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    case "C_GroupName":
                    case "C_CpcPlanName":
                    case "C_Description":
                        fp = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    // The picture-URL filter searches PicList through the URL-specific text popup.
                    case "C_PicUrl":
                        //图片url对应pic
                        multiSelectType.DBField = "PicList";
                        fp = new FilterUrlTextPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    case "C_Status":  
                        // FieldMappings maps the text shown in the popup to the stored value; the
                        // extra entry labelled 本地新增 (locally added) maps to "0".
                        Dictionary<string, string> statusItems = new Dictionary<string, string>();
                        statusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Unaudit), ((int)StatusAll.Unaudit).ToString());
                        statusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Passed), ((int)StatusAll.Passed).ToString());
                        statusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Failure), ((int)StatusAll.Failure).ToString());
                        statusItems.Add("本地新增", "0");
                        multiSelectType.FieldMappings = statusItems;
                        // The reverse map, from stored value to display text, is kept per column
                        // in filterDisplayValueMaps. It is built only the first time this column
                        // is filtered, so repeated clicks never try to add the same key twice.
                        if (!filterDisplayValueMaps.ContainsKey(multiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add(((int)StatusAll.Unaudit).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Unaudit));
                            displayValues.Add(((int)StatusAll.Passed).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Passed));
                            displayValues.Add(((int)StatusAll.Failure).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Failure));
                            displayValues.Add("0", "本地新增");
                            filterDisplayValueMaps.Add(multiSelectType.ColName, displayValues);
                        }
                        fp = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    // The pause filter offers two stored values, "0" and "1", with display strings
                    // from AppSetting, and uses a popup that allows only one of them to be picked.
                    case "C_Pause":
                        Dictionary<string, string> pauseItem = new Dictionary<string, string>();
                        pauseItem.Add(AppSetting.IdeaPauseFalseString, "0");
                        pauseItem.Add(AppSetting.IdeaPauseTrueString, "1");
                        multiSelectType.FieldMappings = pauseItem;
                        if (!filterDisplayValueMaps.ContainsKey(multiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add("0", AppSetting.IdeaPauseFalseString);
                            displayValues.Add("1", AppSetting.IdeaPauseTrueString);
                            filterDisplayValueMaps.Add(multiSelectType.ColName, displayValues);
                        }
                        fp = new FilterSingleSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                    case "C_ShadowStatus":
                        Dictionary<string, string> shadowStatusItems = new Dictionary<string, string>();
                        // "(无)" (none) maps to the literal text "NULL", so rows without a shadow
                        // can be chosen alongside the three audit states. The field filtered is
                        // IsShadow, not the default ShadowStatus.
                        shadowStatusItems.Add("(无)", "NULL");
                        shadowStatusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Unaudit), ((int)StatusAll.Unaudit).ToString());
                        shadowStatusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Passed), ((int)StatusAll.Passed).ToString());
                        shadowStatusItems.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Failure), ((int)StatusAll.Failure).ToString());
                        multiSelectType.FieldMappings = shadowStatusItems;
                        multiSelectType.DBField = "IsShadow";
                        if (!filterDisplayValueMaps.ContainsKey(multiSelectType.ColName))
                        {
                            Dictionary<string, string> displayValues = new Dictionary<string, string>();
                            displayValues.Add(((int)StatusAll.Unaudit).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Unaudit));
                            displayValues.Add(((int)StatusAll.Passed).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Passed));
                            displayValues.Add(((int)StatusAll.Failure).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.Failure));
                            displayValues.Add("NULL", "(无)");
                            filterDisplayValueMaps.Add(multiSelectType.ColName, displayValues);
                        }
                        fp = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, cellText, multiSelectType);
                        break;
                }
                // Replaces any earlier setting for this column, so the registry holds at most one
                // setting per column name: the latest one built.
                if (BSuperCrownidea.FilterMultiSettings.ContainsKey(multiSelectType.ColName))
                {
                    BSuperCrownidea.FilterMultiSettings[multiSelectType.ColName] = multiSelectType;
                }
                else
                {
                    BSuperCrownidea.FilterMultiSettings.Add(multiSelectType.ColName, multiSelectType);
                }
                // Columns not matched by the switch leave fp null and get no popup. The SetFilter
                // handler is attached to each newly created popup.
                if (fp != null){
                    fp.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    cell.ShowFilterPopupWindow(fp);
                }
                
            }
        }

        /// <summary>
        /// The column number is read from the button name: the character right after the
        /// eight-letter "btColumn" prefix. So "btColumn3…" gives 3, which becomes the zero-based
        /// index 2. A sender that is not such a button keeps index 0, the first column; a number
        /// below 1 stops here.
        /// </summary>
        private void btColumnEdit_Click(object sender, EventArgs e)
        {
            var bt = sender as MyButton;
            int colindex = 0;
            if (bt != null && bt.Name.StartsWith("btColumn"))
            {
                colindex = MyConvert.ToInt(bt.Name.Substring(8,1));
                if (colindex < 1)
                {
                    return;
                }
                colindex--;
            }
            ModifyTextColumn(colindex);
        }

        /// <summary>
        /// Edits one of the five extra text columns for all selected ideas. Entries of rank 7 and
        /// above are laid out in steps of five: column index c owns ranks 7+c, 12+c, 17+c and so
        /// on.
        /// </summary>
        private void ModifyTextColumn(int colindex)
        {
            List<MSuperCrownidea> superCrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (superCrownideas == null || superCrownideas.Count == 0)
            {
                return;
            }
            // The dialog takes the one-based column number.
            MySpercrownideaColumnEdit edit = new MySpercrownideaColumnEdit(colindex+1);
            // Current values are preloaded only when exactly one idea is selected. With several
            // selected, the dialog starts empty and whatever it returns is applied to all of them.
            if (superCrownideas.Count == 1)
            {
                superCrownideas[0].SubchainList.ForEach(
                    (r) =>
                    {
                        // Example for colindex 1: rank 8 gives (8−7)%5 = 1 and is taken, rank 13
                        // gives 6%5 = 1 and is taken, and rank 9 gives 2 and is skipped.
                        if ((int)r.Rank >= 7 && (((int)r.Rank - 7) % 5) == colindex)
                        {
                            edit.SubchainColumns.Add(r);
                        }
                    });
            }
            // On OK the dialog's entries are written into every loaded idea, not only the one used
            // to fill the dialog.
            if (edit.ShowDialog() == DialogResult.OK)
            {
                foreach (MSuperCrownidea superCrownidea in superCrownideas)
                {
                    List<MSuperCrownideaSubchain> subchains = superCrownidea.SubchainList;
                    subchains.ForEach((r) =>
                    {
                        if ((int)r.Rank >= 7 && (((int)r.Rank - 7) % 5) == colindex)
                        {
                            // This is the entry's position inside its column: rank 8 gives 0 and
                            // rank 13 gives 1. edit.SubchainColumns must hold an entry at every
                            // such position, or the indexer throws.
                            int saveindex = ((int)r.Rank - 7) / 5;
                            if (r.Name != edit.SubchainColumns[saveindex].Name)
                            {
                                r.Name = edit.SubchainColumns[saveindex].Name;
                                r.NameTag = ColumnState.Updated;
                            }
                            if (r.Url != edit.SubchainColumns[saveindex].Url)
                            {
                                // A URL change is applied only when at least one side is
                                // non-empty, so a null URL compared with an empty one is not
                                // marked Updated.
                                if (!string.IsNullOrEmpty(r.Url) || !string.IsNullOrEmpty(edit.SubchainColumns[saveindex].Url))
                                {
                                    r.Url = edit.SubchainColumns[saveindex].Url;
                                    r.UrlTag = ColumnState.Updated;
                                }
                            }
                         }
                    });
                }
                // The group uuid list can contain repeats when several selected ideas share a
                // group.
                UpdateSupercrownidea(superCrownideas, 
                    superCrownideas.Select(r=>r.Groupuuid).ToList()
                    );
            }
        }
        private void btSubchain_Click(object sender, EventArgs e)
        {
            ModifyTextSubchain();
        }
        /// <summary>
        /// Follows the same pattern as the column edit, but on ranks 1–4: rank r is written back
        /// from edit.Subchains[r−1], so rank 1 uses the first dialog row and rank 4 the fourth.
        /// Unlike the column edit, any URL difference, including null against empty, marks the URL
        /// Updated.
        /// </summary>
        public void ModifyTextSubchain()
        {
            List<MSuperCrownidea> superCrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (superCrownideas == null || superCrownideas.Count == 0)
            {
                return;
            }
            MySupercrownideaSubchainEdit edit = new MySupercrownideaSubchainEdit();
            if (superCrownideas.Count == 1)
            {
                superCrownideas[0].SubchainList.ForEach(
                    (r) =>
                    {
                        if ((int)r.Rank <= 4 && (int)r.Rank >= 1)
                        {
                            edit.Subchains.Add(r);
                        }
                    });
            }
            if (edit.ShowDialog() == DialogResult.OK)
            {
                foreach (MSuperCrownidea superCrownidea in superCrownideas)
                {
                    List<MSuperCrownideaSubchain> subchains = superCrownidea.SubchainList;
                    subchains.ForEach((r) =>
                    {
                        if ((int)r.Rank <= 4 && (int)r.Rank >= 1)
                        {
                            int saveindex = (int)r.Rank - 1;
                            if (r.Name != edit.Subchains[saveindex].Name)
                            {
                                r.Name = edit.Subchains[saveindex].Name;
                                r.NameTag = ColumnState.Updated;
                            }
                            if (r.Url != edit.Subchains[saveindex].Url)
                            {
                                r.Url = edit.Subchains[saveindex].Url;
                                r.UrlTag = ColumnState.Updated;
                            }
                        }
                    });
                }
                UpdateSupercrownidea(superCrownideas,
                    superCrownideas.Select(r => r.Groupuuid).ToList()
                    );
            }
        }
        private void btActivity_Click(object sender, EventArgs e)
        {
            ModifyActivity();
        }
        /// <summary>
        /// The activity edit covers ranks 5 and 6, written back from edit.Activities[rank − 5],
        /// that is, indexes 0 and 1. Otherwise it works like ModifyTextSubchain.
        /// </summary>
        public void ModifyActivity()
        {
            List<MSuperCrownidea> superCrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            if (superCrownideas == null || superCrownideas.Count == 0)
            {
                return;
            }
            MySupercrownideaActivityEdit edit = new MySupercrownideaActivityEdit();
            if (superCrownideas.Count == 1)
            {
                superCrownideas[0].SubchainList.ForEach(
                    (r) =>
                    {
                        if ((int)r.Rank <= 6 && (int)r.Rank >= 5)
                        {
                            edit.Activities.Add(r);
                        }
                    });
            }
            if (edit.ShowDialog() == DialogResult.OK)
            {
                foreach (MSuperCrownidea superCrownidea in superCrownideas)
                {
                    List<MSuperCrownideaSubchain> subchains = superCrownidea.SubchainList;
                    subchains.ForEach((r) =>
                    {
                        if ((int)r.Rank >= 5 && (int)r.Rank <= 6)
                        {
                            int saveindex = (int)r.Rank - 5;
                            if (r.Name != edit.Activities[saveindex].Name)
                            {
                                r.Name = edit.Activities[saveindex].Name;
                                r.NameTag = ColumnState.Updated;
                            }
                            if (r.Url != edit.Activities[saveindex].Url)
                            {
                                r.Url = edit.Activities[saveindex].Url;
                                r.UrlTag = ColumnState.Updated;
                            }
                        }
                    });
                }
                UpdateSupercrownidea(superCrownideas,
                    superCrownideas.Select(r => r.Groupuuid).ToList()
                    );
            }
        }

        private void btUpdatePic_Click(object sender, EventArgs e)
        {
            // An empty path means the dialog was cancelled or the chosen file failed a check, and
            // nothing is changed.
            string imageLocation = chooseImage();
            if (string.IsNullOrEmpty(imageLocation))
            {
                return;
            }
            else
            {
                updatePicFile(imageLocation);
            }
        }
        private void btDeletePic_Click(object sender, EventArgs e)
        {
            // Asks for confirmation first; passing null to updatePicFile clears the picture on
            // every selected idea.
            var dialog = new MyMessageDialog("删除图片", string.Format("确定删除该图片吗？", "图片"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK != dialog.ShowDialog())
                return;
            updatePicFile(null);
        }
        /// <summary>
        /// 选择图片
        /// </summary>
        /// <returns></returns>
        private string chooseImage()
        {
            // Returns the chosen path only if the file is at most 55 KB (55 × 1024 = 56,320 bytes)
            // and exactly 120 pixels wide by 75 high. Every failed check shows a warning and
            // returns an empty string, and so does cancelling the dialog.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "上传文件";
            fileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            string imageLocation = string.Empty;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                Image img = null;
                try
                {
                    // The size is checked from the file length before the image is loaded, so
                    // oversized files are never decoded.
                    if (new System.IO.FileInfo(fileDialog.FileName).Length > 55 * 1024)
                    {

                        MyMessageDialog md = new MyMessageDialog("错误", "图片大小超过55k，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                        md.ShowDialog(this);
                        return string.Empty;
                    }
                    // Any exception from reading or decoding the file, including a file that is
                    // not an image, lands in the catch and is reported as a format error.
                    img = Image.FromFile(fileDialog.FileName);
                    if (img.Height == 75 && img.Width == 120)
                    {
                        imageLocation = fileDialog.FileName;

                    }
                    else
                    {
                        MyMessageDialog md = new MyMessageDialog("错误", "图片尺寸不等于120*75像素，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                        md.ShowDialog(this);
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    MyMessageDialog md = new MyMessageDialog("错误", "图片格式错误，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                    md.ShowDialog(this);
                    return string.Empty;
                }
                finally
                {
                    // The image was opened only to read its dimensions. Disposing it releases the
                    // file, which Image.FromFile keeps open for as long as the image lives.
                    if (img != null)
                        img.Dispose();
                }
            }
            else
            {
                return imageLocation;
            }

            return imageLocation;
        }

        /// <summary>
        /// 更新图片文件
        /// </summary>
        /// <param name="imageLocation"></param>
        private void updatePicFile(string imageLocation)
        {
            // Applies a new picture to every selected idea, or clears it when imageLocation is
            // null or empty, then saves and refreshes. Each idea is expected to have at least one
            // PicList entry, since entry 0 is read unconditionally.
            IList<MSuperCrownidea> superideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);//获取
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (var superidea in superideas)
            {
                //删除旧文件
                if (!string.IsNullOrEmpty(superidea.PicList[0].Pic) && superidea.PicList[0].Pic != superidea.PicList[0].PicBackup)
                {
                    // The current file is deleted only when it differs from PicBackup, so the file
                    // the backup refers to stays on disk.
                    System.IO.File.Delete(superidea.PicList[0].Pic);
                }

                // When clearing, the tag becomes Same if the backup was also empty, and Updated
                // otherwise.
                if (string.IsNullOrEmpty(imageLocation))
                {
                    superidea.PicList[0].Pic = string.Empty;
                    superidea.PicList[0].PicTag = superidea.PicList[0].Pic == superidea.PicList[0].PicBackup ? ColumnState.Same : ColumnState.Updated;
                }
                else
                {
                    // Pic is set to the bare file name first, only so it can be compared with
                    // PicBackup. The next line replaces it with the path returned by the copy into
                    // the local folder; the last argument is true when DeviceType equals 2.
                    superidea.PicList[0].Pic = System.IO.Path.GetFileName(imageLocation);
                    superidea.PicList[0].PicTag = superidea.PicList[0].Pic == superidea.PicList[0].PicBackup ? ColumnState.Same : ColumnState.Updated;
                    superidea.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(imageLocation, BAccount.GetLocalPath(superidea.PicList[0].Pic), superidea.DeviceType == 2);
                }
                //--重新计算校验状态
                superidea.LocalState = ModelService.SuperCrownideaValue.ValidatePC(superidea, BAccount.CurrentAccount.domains);
                //--重置Tag
                ModelService.SuperCrownideaValue.GetTag(superidea); //重算
                // Collects each group uuid once for the group-node update at the end.
                if (!groupuuids.Contains(superidea.Groupuuid))
                {
                    groupuuids.Add(superidea.Groupuuid);
                }
            }
            // All ideas are saved in one call. Each selected uuid's cached row is then removed
            // from bindingDataKey, under a lock on that dictionary, so no cached row for these
            // changed ideas is kept.
            BSuperCrownidea.Update(aDbkey, superideas.ToList(), null);
            lock (BSuperCrownidea.bindingDataKey)
            {
                foreach (var uuid in this.selectedUuids)
                {
                    BSuperCrownidea.bindingDataKey.Remove(uuid);
                }
            }
            this.myDGV_superCrownidea.Refresh();
            this.SetTableEditAreaAfterSelectChange();
            this.UpdateButtonState();
            this.UpdateTabErrorInfo();
            // BeginInvoke queues the group-node update on the UI thread so it runs after this
            // handler returns. It receives a new list copied from the collected group uuids.
            BeginInvoke(new MyDelegate(delegate()
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupuuids));
            }));
        }
        /// <summary>
        /// Reacts only to clicks on the small image inside a cell. Clicks on headers, where the row
        /// or column index is negative, are ignored.
        /// </summary>
        private void myDGV_superCrownidea_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // The image rectangle and the mouse position converted by PointToClient are both
            // treated as grid client coordinates.
            MyDataGridViewTextAndImageCell cell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (cell != null && cell.Image != null)
            {
                MyTipDialog td = null;
                Point pImage = cell.ImageLocation;
                Rectangle rImage = new Rectangle(pImage, cell.Image.Size);
                Point p = myDGV_superCrownidea.PointToClient(MousePosition);
                //矩形区域左上角开始
                if (rImage.Contains(p))
                {
                    String aUuid = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
                    // Rows whose cached Tag is Refused or Forbidden do not react to image clicks.
                    // A uuid with no cached row skips this check.
                    if (BSuperCrownidea.bindingDataKey.ContainsKey(aUuid))
                    {
                        DataRow row = BSuperCrownidea.bindingDataKey[aUuid];
                        OnlineType status = (OnlineType)MyConvert.ToShort(row["Tag"]);
                        if (status == OnlineType.Refused || status == OnlineType.Forbidden)
                        {
                            return;
                        }
                    }
                    // Description and picture URL open the in-cell editor; the text columns open
                    // the matching dialog, with Column1–Column5 mapped to indexes 0–4; and the
                    // shadow column shows a preview loaded by uuid.
                    switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Description":
                        case "C_PicUrl":
                            myDGV_superCrownidea.CurrentCell = cell;
                            myDGV_superCrownidea.BeginEdit(true);
                            break;
                        case "C_SubchainName":
                            ModifyTextSubchain();
                            break;
                        case "C_ActivityName":
                            ModifyActivity();
                            break;
                        case "C_Column1Name":
                            ModifyTextColumn(0);
                            break;
                        case "C_Column2Name":
                            ModifyTextColumn(1);
                            break;
                        case "C_Column3Name":
                            ModifyTextColumn(2);
                            break;
                        case "C_Column4Name":
                            ModifyTextColumn(3);
                            break;
                        case "C_Column5Name":
                            ModifyTextColumn(4);
                            break;
                        case "C_ShadowStatus":
                            MySuperCrownideaShadowPreview preview = new MySuperCrownideaShadowPreview(BSuperCrownidea.GetSuperCrownideaShadowByUuid(aDbkey, aUuid));
                            preview.ShowDialog();
                            break;

                        case "C_Status":
                            // Shows the audit failure reason at the mouse position. This reads
                            // bindingDataKey[aUuid] directly, so the row must be cached.
                            td = new MyTipDialog("审核未通过", BSuperCrownidea.bindingDataKey[aUuid]["AuditFailedReason"].ToString());
                            td.Show(Control.MousePosition);
                            break;
                    }
                }
            }

            // The pause column uses an image drop-down cell. A click on its image starts editing,
            // which raises EditingControlShowing.
            MyDataGridViewImageDropDownCell comboxCell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (comboxCell != null)
            {
                Point pImage = comboxCell.ImageLocation;
                Rectangle rImage = new Rectangle(pImage, comboxCell.Image.Size);
                Point p = myDGV_superCrownidea.PointToClient(MousePosition);
                //矩形区域左上角开始
                if (rImage.Contains(p))
                {
                    String aUuid = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
                    switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Pause":
                            myDGV_superCrownidea.CurrentCell = comboxCell;
                            myDGV_superCrownidea.BeginEdit(true);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 编辑控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myDGV_superCrownidea_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Fills the drop-down editor from cbPause, then sets up the editor according to the
            // column's DataPropertyName.
            DataGridView dgv = sender as DataGridView;
            // The pause editor is filled from cbPause on every edit; iEventCombox lets it be hooked up
            // only once, while the flag is set.
            if (e.Control.GetType() == typeof(Melrorix.MyControl.DataGridViewMyImageDropDownEditingControl))
            {
                ComboBox combobox = (ComboBox)e.Control;
                combobox.Items.Clear();
                Object[] objects = new Object[cbPause.Items.Count];
                cbPause.Items.CopyTo(objects, 0);
                combobox.Items.AddRange(objects);
                combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The column index is kept in Tag so the combo box carries the column it edits.
                combobox.Tag = dgv.CurrentCell.ColumnIndex;
                if (iEventCombox)
                {
                    combobox.SelectionChangeCommitted += new EventHandler(cbPause_SelectionChangeCommitted);
                    iEventCombox = false;
                    iEventTextBox = true;
                }
            }

            // Description and PicUrl share the editTextBox field. The name given to the box marks
            // which column it is editing, and each column gets its own TextChanged filter.
            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "Pause":
                    ComboBox cb = (ComboBox)e.Control;
                    // Preselects the current cell value in the drop-down by its text.
                    cb.Text = dgv.CurrentCell.Value.ToString();
                    break;
                case "Description":
                    editTextBox = (MyTextBox)e.Control;
                    editTextBox.Name = "tbDescription";
                    editTextBox.Leave += textBox_Leave;
                    editTextBox.TextChanged += name_textBox_TextChanged;
                    break;
                case "PicUrl":
                    editTextBox = (MyTextBox)e.Control;
                    editTextBox.Name = "tbPicUrl";
                    editTextBox.Leave += textBox_Leave;
                    editTextBox.TextChanged += picurl_textBox_TextChanged;
                    break;
            }
        }

        /// <summary>
        /// name 改变检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void name_textBox_TextChanged(object sender, EventArgs e)
        {
            // On every change, the text is rewritten through
            // CpcExtraIdeaValidator.changeExtraIdeaChainName and then MyConvert.ConvertCHTToCHS.
            MyBaseTextBox textbox = sender as MyBaseTextBox;
            textbox.Text = MyConvert.ConvertCHTToCHS(CpcExtraIdeaValidator.changeExtraIdeaChainName(textbox.Text));
        }

        /// <summary>
        /// url 改变检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picurl_textBox_TextChanged(object sender, EventArgs e)
        {
            // Normalizes the URL, counts its bytes without the protocol head, and shows
            // "used/limit" in lbPicUrl, where the limit is MaxLength minus
            // CpcConstants.HTTPHEAD_LENTGH.
            MyBaseTextBox textbox = sender as MyBaseTextBox;
            string textboxTextFiltered = string.Empty;
            //记录当前位置
            int pos = textbox.SelectionStart;

            //处理url
            textbox.Text = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(textbox.Text);

            // The protocol head is left out of the count, so a URL typed with or without it has
            // the same budget.
            if (!string.IsNullOrEmpty(textbox.Text) && textbox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL))//url中是www开头还是http开头
            {
                textboxTextFiltered = textbox.Text.Substring(CpcConstants.HTTPHEAD_LENTGH);
            }
            else
            {
                textboxTextFiltered = textbox.Text;
            }
            //恢复位置
            textbox.SelectionStart = pos;

            // Bytes are counted in Encoding.Default, the system code page, so a character that
            // encodes to several bytes uses several units of the budget.
            int bytelength = Encoding.Default.GetBytes(textboxTextFiltered).Length;
            //字节长度截取
            if (bytelength > textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                // Over the limit, the text is cut by bytes: text starting with the head is cut to
                // MaxLength, and text without it to MaxLength minus the head length. For example,
                // with MaxLength 100 and a head of 7, a URL without the head is cut to 93 bytes
                // and the label shows "93/93".
                textbox.Text = textbox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ?
                    MyExtraidea.CutToByteLength(textbox.Text, textbox.MaxLength)
                    : MyExtraidea.CutToByteLength(textbox.Text, textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
                bytelength = textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH;
                lbPicUrl.Text = bytelength + "/" + bytelength;
            }

            // This is also true right after a cut, because bytelength was set to exactly the
            // limit, so the label is written again with the same text.
            if (bytelength <= textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                lbPicUrl.Text = bytelength + "/" + (textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
            }

        }

        /// <summary>
        /// 投放状态
        /// </summary>
        private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Serves both the cbPause box and the grid's drop-down editor, which is wired to this
            // same handler.
            ComboBox combox = (ComboBox)sender;
            MyItem itemSelected = (MyItem)combox.SelectedItem;
            // On cbPause, picking the iDifferent entry does nothing. Picking anything else removes
            // that entry when more than two items are present, so it cannot be chosen again.
            if (combox.Name == "cbPause")
            {
                if (itemSelected.Text == iDifferent)
                        return;
                if (combox.Items.Count > 2)
                {
                    for (int i = 0; i < combox.Items.Count; i++)
                    {
                        MyItem item = combox.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            combox.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (itemSelected == null)
            {
                return;
            }
            // Item values must be bool. The chosen value is applied through UpdatePause, and the
            // display is then restored.
            UpdatePause((bool)itemSelected.Value);
            this.recoverDispalyAfterEdit();
        }
    }
}
