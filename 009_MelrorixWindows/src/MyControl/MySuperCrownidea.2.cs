/*
 * Lets the user edit the selected super crownidea records from the grid: replacing or clearing the
 * promotional picture, editing the subchain entries through modal dialogs, editing cells inline,
 * and filtering columns. Each editor works the same way. It loads the records named by
 * selectedUuids from BSuperCrownidea using aDbkey, changes the fields, and sets their tags to
 * ColumnState.edit where values changed. It then saves the records. Each record's SubchainList is
 * split by Rank: ranks 1 to 4 go to the subchain dialog, 5 and 6 to the activity dialog, and 7 and
 * above to the five column dialogs, taken in turn. Cell clicks on row icons open these editors.
 * The filter header popups and the tab strip share filterDisplayValueMaps and
 * BSuperCrownidea.CurrentFilters.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.Validator;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using Melrorix.MyControl;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl.Filter;
using Melrorix.Windows.MyControl.Filter;

#endregion

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        #region  推广图片

        /// <summary>
        ///  选择推广图片本地路径
        /// </summary>
        /// <returns></returns>
        private string chooseImage()
        {
            // Returns the chosen file path only if the file passes both the size check and the
            // exact-dimension check. Cancelling the dialog, or any rejection, returns an empty
            // string after a warning has been shown.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "上传文件";
            ofd.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            string imageLocation = string.Empty;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                Image image = null;
                try
                {
                    // The byte size is checked before the image is decoded, so an oversized file
                    // is never loaded. 55 * 1024 = 56320 bytes, so a 56320-byte file passes and a
                    // 56321-byte file is rejected.
                    if (new FileInfo(ofd.FileName).Length > 55 * 1024)
                    {
                        MyMessageDialog faildialog = new MyMessageDialog("错误", "图片大小超过55k，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                        faildialog.ShowDialog(this);
                        return string.Empty;
                    }
                    // Image.FromFile also throws for files that are not valid images. The catch
                    // below turns that into the "format error" warning.
                    image = Image.FromFile(ofd.FileName);
                    // Both sides must match exactly: a 240x150 image has the same ratio but is
                    // still rejected.
                    if (image.Height == 75 && image.Width == 120)
                    {
                        imageLocation = ofd.FileName;
                    }
                    else
                    {
                        MyMessageDialog faildialog = new MyMessageDialog("错误", "图片尺寸不等于120*75像素，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                        faildialog.ShowDialog(this);
                        return string.Empty;
                    }
                }
                catch (Exception)
                {
                    // Catches any exception from FileInfo or Image.FromFile, including a file that
                    // is unreadable or not an image. It shows the format warning and returns an
                    // empty string.
                    MyMessageDialog faildialog = new MyMessageDialog("错误", "图片格式错误，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                    faildialog.ShowDialog(this);
                    return string.Empty;
                }
                finally
                {
                    // The finally block also runs on the early returns above. Disposing the Image
                    // releases the file handle that Image.FromFile keeps open for as long as the
                    // image is alive.
                    if (image != null)
                    {
                        image.Dispose();
                    }
                }
            }
            // Still empty when the dialog was cancelled. Callers treat an empty result as "change
            // nothing".
            return imageLocation;
        }

        #region Base updatePicFile

        /// <summary>
        /// A null or empty imageLocation clears the picture; any other value is copied in as the
        /// new picture. Only PicList[0] is read and written, so every selected record must already
        /// have at least one picture entry.
        /// </summary>
        private void updatePicFile(string imageLocation)
        {
            IList<MSuperCrownidea> superCrownideaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MSuperCrownidea supercrownidea in superCrownideaList)
            {
                // Deletes the current local picture file only when it differs from PicBackup, so
                // the file the backup value names is left on disk.
                if (!string.IsNullOrEmpty(supercrownidea.PicList[0].Pic) && supercrownidea.PicList[0].Pic != supercrownidea.PicList[0].PicBackup)
                {
                    File.Delete(supercrownidea.PicList[0].Pic);
                }
                if (string.IsNullOrEmpty(imageLocation))
                {
                    supercrownidea.PicList[0].Pic = string.Empty;
                    // The tag compares the cleared value with PicBackup. If PicBackup is also
                    // empty the record counts as unchanged; otherwise it is marked as edited.
                    supercrownidea.PicList[0].PicTag = supercrownidea.PicList[0].Pic == supercrownidea.PicList[0].PicBackup ? ColumnState.unchange :  ColumnState.edit;
                }
                else
                {
                    // Pic is first set to the bare file name so that the tag on the next line
                    // compares that name with PicBackup. Only after that is Pic overwritten with
                    // the result of the copy.
                    supercrownidea.PicList[0].Pic = Path.GetFileName(imageLocation);
                    supercrownidea.PicList[0].PicTag = supercrownidea.PicList[0].Pic == supercrownidea.PicList[0].PicBackup ? ColumnState.unchange :  ColumnState.edit;
                    // Copies the chosen file to the account's local path for that file name. The
                    // flag passed to the copy is true only when DeviceType equals 2.
                    supercrownidea.PicList[0].Pic = MyPicUtils.CopyPicWithMobileEnabled(imageLocation, BAccount.GetLocalPath(supercrownidea.PicList[0].Pic), supercrownidea.DeviceType == 2);
                } 

                // The picture change can alter validity, so LocalState is recomputed against the
                // current account's domains, and the tags are recomputed right after.
                supercrownidea.LocalState = RENNOTIA.Bll.ModelService.SuperCrownideaValue.ValidatePC(supercrownidea,BAccount.CurrentAccount.domains);
                RENNOTIA.Bll.ModelService.SuperCrownideaValue.GetTag(supercrownidea);

                // Collects each distinct group uuid once, so the group refresh below runs for each
                // affected group exactly once.
                if (!groupuuids.Contains(supercrownidea.Groupuuid))
                {
                    groupuuids.Add(supercrownidea.Groupuuid);
                }
            }         
            // Saves all changed records in one call, after every record has been updated in
            // memory.
            BSuperCrownidea.Update(aDbkey, superCrownideaList.ToList(), null);
            // bindingDataKey is shared, so changes to it are made under its lock. Removing the
            // cached DataRow for each selected uuid means lookups such as the one in the
            // cell-click handler no longer find the pre-change row.
            lock (BSuperCrownidea.bindingDataKey)
            {
                foreach (string superCrownIdeaUuid in selectedUuids)
                {
                    BSuperCrownidea.bindingDataKey.Remove(superCrownIdeaUuid);
                }
            }
            // These UI refreshes run only after the save and the cache removal, so they see the
            // new data.
            myDGV_superCrownidea.Refresh();
            SetTableEditAreaAfterSelectChange();
            UpdateButtonState();
            UpdateTabErrorInfo();
            // BeginInvoke queues the group node update on the control's thread and returns at
            // once. The update therefore runs after this handler finishes, and it receives its own
            // list copy of the collected group uuids.
            this.BeginInvoke(new MyDelegate(delegate()
            {
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupuuids));
            }));
        }
        #endregion

        #endregion

        #region 第一/二/三个字段 线路标题

        /// <summary>
        ///  第一/二/三个字段 线路标题
        ///  1:第一栏 2:第二栏 3：第三栏 4:第四栏 5:第五栏
        /// </summary>
        /// <param name="colindex">栏数</param>
        private void ModifyTextColumn(int colindex)
        {
            // colindex is zero-based, from 0 to 4. The dialog gets colindex + 1, a one-based
            // column number. If nothing is selected, no dialog opens.
            List<MSuperCrownidea> superCrownIdeaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            if (superCrownIdeaList == null || superCrownIdeaList.Count == 0)
            {
                return;
            }

            // With several records selected the dialog starts empty. The values entered are then
            // applied to the matching entries of every selected record.
            MySpercrownideaColumnEdit columnEdit = new MySpercrownideaColumnEdit(colindex + 1);
            // 填充弹窗中字段
            if (superCrownIdeaList.Count == 1)
            {
                superCrownIdeaList[0].SubchainList.ForEach(r =>
                        {
                            // Ranks from 7 upward are dealt to the five columns in turn. For
                            // colindex 2 this picks ranks 9, 14, 19 and so on.
                            if (r.Rank >= 7 && (r.Rank - 7) % 5 == colindex)
                            {
                                columnEdit.SubchainColumns.Add(r);
                            }
                        });
            }
            // After OK, SubchainColumns must hold an entry for every row position used below.
            // Otherwise the indexing throws.
            if (columnEdit.ShowDialog() == DialogResult.OK)
            {
                foreach (var supercrowdidea in superCrownIdeaList)
                {
                    List<MSuperCrownideaSubchain> chainList = supercrowdidea.SubchainList;
                    chainList.ForEach(r =>
                    {
                        if (r.Rank >= 7 && (r.Rank - 7) % 5 == colindex)
                        {
                            // Gives the entry's row within its column: rank 14 in column 2 gives
                            // (14 - 7) / 5 = 1, the second row of the dialog.
                            int colrank = (r.Rank - 7) / 5;
                            if (r.Name != columnEdit.SubchainColumns[colrank].Name)
                            {
                                r.Name = columnEdit.SubchainColumns[colrank].Name;
                                r.NameTag = ColumnState.edit;
                            }
                            if (r.Url != columnEdit.SubchainColumns[colrank].Url)
                            {
                                // A URL change is ignored when both sides are null or empty. So
                                // null against "" does not mark the URL as edited, but any real
                                // difference does.
                                if (!(string.IsNullOrEmpty(r.Url) && string.IsNullOrEmpty(columnEdit.SubchainColumns[colrank].Url)))
                                {
                                    r.Url = columnEdit.SubchainColumns[colrank].Url;
                                    r.UrlTag = ColumnState.edit;
                                }
                            }
                        }
                    });
                }
                // 更新本地库和服务器
                UpdateSupercrownidea(superCrownIdeaList, superCrownIdeaList.Select(r => r.Groupuuid).ToList());
            }
        }

        #endregion

        #region 大字标题

        /// <summary>
        /// Opens the same subchain editor that a click on the C_SubchainName cell icon opens.
        /// </summary>
        private void btSubchain_Click(object sender, EventArgs e)
        {
            ModifyTextSubchain();
        }

        /// <summary>
        ///  大字标题
        /// </summary>
        public void ModifyTextSubchain()
        {
            // Edits subchain ranks 1 to 4 of the selected records. With exactly one record
            // selected, the dialog is prefilled with that record's entries.
            List<MSuperCrownidea> superCrownIdeaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            if (superCrownIdeaList == null || superCrownIdeaList.Count == 0)
            {
                return;
            }
            MySupercrownideaSubchainEdit subchainEdit = new MySupercrownideaSubchainEdit();
            // 填充弹窗中字段
            if (superCrownIdeaList.Count == 1)
            {
                superCrownIdeaList[0].SubchainList.ForEach(r =>
                        {
                            if (r.Rank >= 1 && r.Rank <= 4)
                            {
                                subchainEdit.Subchains.Add(r);
                            }
                        });
            }
            // After OK, the dialog's Subchains list must have four entries, since ranks 1 to 4 map
            // to indexes 0 to 3.
            if (subchainEdit.ShowDialog() == DialogResult.OK)
            {
                foreach (var supercrowdidea in superCrownIdeaList)
                {
                    List<MSuperCrownideaSubchain> chainList = supercrowdidea.SubchainList;
                    chainList.ForEach(r =>
                        {
                            if (r.Rank >= 1 && r.Rank <= 4)
                            {
                                // Rank 1 maps to index 0 and rank 4 to index 3.
                                int colrank = r.Rank - 1;
                                if (r.Name != subchainEdit.Subchains[colrank].Name)
                                {
                                    r.Name = subchainEdit.Subchains[colrank].Name;
                                    r.NameTag = ColumnState.edit;
                                }
                                // Here any difference, null against empty included, marks the URL
                                // as edited.
                                if (r.Url != subchainEdit.Subchains[colrank].Url)
                                {
                                    r.Url = subchainEdit.Subchains[colrank].Url;
                                    r.UrlTag = ColumnState.edit;
                                }
                            }
                        });
                }
                // 更新本地库和服务器
                UpdateSupercrownidea(superCrownIdeaList, superCrownIdeaList.Select(r => r.Groupuuid).ToList());                
            }
        }

        #endregion

        #region 活动标题

        /// <summary>
        /// Opens the same activity editor that a click on the C_ActivityName cell icon opens.
        /// </summary>
        private void btActivity_Click(object sender, EventArgs e)
        {
            ModifyActivity();
        }

        /// <summary>
        ///  活动标题
        /// </summary>
        public void ModifyActivity()
        {
            // Edits activity ranks 5 and 6 of the selected records. They map to dialog indexes 0
            // and 1, and the dialog is prefilled only when a single record is selected.
            List<MSuperCrownidea> superCrownIdeaList = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            if (superCrownIdeaList == null || superCrownIdeaList.Count == 0)
            {
                return;
            }
            MySupercrownideaActivityEdit activityEdit = new MySupercrownideaActivityEdit();
            // 填充弹窗中字段
            if (superCrownIdeaList.Count == 1)
            {
                superCrownIdeaList[0].SubchainList.ForEach(r =>
                        {
                            if (r.Rank >= 5 && r.Rank <= 6)
                            {
                                activityEdit.Activities.Add(r);
                            }
                        });
            }
            // After OK, Activities must hold two entries, one for rank 5 and one for rank 6.
            if (activityEdit.ShowDialog() == DialogResult.OK)
            {
                foreach (var supercrowdidea in superCrownIdeaList)
                {
                    List<MSuperCrownideaSubchain> chainList = supercrowdidea.SubchainList;
                    chainList.ForEach(r =>
                    {
                        if (r.Rank >= 5 && r.Rank <= 6)
                        {
                            int colrank = r.Rank - 5;
                            if (r.Name != activityEdit.Activities[colrank].Name)
                            {
                                r.Name = activityEdit.Activities[colrank].Name;
                                r.NameTag = ColumnState.edit;
                            }
                            if (r.Url != activityEdit.Activities[colrank].Url)
                            {
                                r.Url = activityEdit.Activities[colrank].Url;
                                r.UrlTag = ColumnState.edit;
                            }
                        }
                    });
                }
                // 更新本地库和服务器
                UpdateSupercrownidea(superCrownIdeaList, superCrownIdeaList.Select(r => r.Groupuuid).ToList());
            }
        }
        #endregion

        #region 删除/更新 推广图片

        /// <summary>
        /// 删除推广图片
        /// </summary>
        private void btDeletePic_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless the user confirms. On OK, updatePicFile(null) clears the
            // first picture of every selected record.
            MyMessageDialog messageDlg = new MyMessageDialog("删除图片", String.Format("确定删除该图片吗？", "图片"), DialogType.WARNING, MessageBoxButtons.OKCancel); 
             if (DialogResult.OK != messageDlg.ShowDialog())
            {
                return;
            }
            updatePicFile(null);
        }

        /// <summary>
        ///  更换推广图片
        /// </summary>
        private void btUpdatePic_Click(object sender, EventArgs e)
        {
            // An empty path means the user cancelled or the image was rejected. Either way the
            // records stay as they are.
            string imageLocation = chooseImage();
            if(string.IsNullOrEmpty(imageLocation))
            {
                return;
            }
            updatePicFile(imageLocation);
        }
        #endregion

        #region 额外创意编辑

        /// <summary>
        ///  修改列名 行和描述
        /// </summary>
        private void btColumnEdit_Click(object sender, EventArgs e)
        {
            // If the sender is not a button named "btColumn…", colindex stays 0 and the first
            // column is edited.
            int colindex = 0;
            MyButton bt = sender as MyButton;
            if (bt != null && bt.Name.StartsWith("btColumn"))
            {
                // "btColumn" is 8 characters long, so this reads the single character after it.
                // "btColumn3" gives 3, which becomes colindex 2.
                colindex = MyConvert.ToInt(bt.Name.Substring(8, 1));
                // A parsed value below 1 stops the handler without opening any editor.
                if (colindex < 1)
                {
                    return;
                }
                colindex--;
            }
            ModifyTextColumn(colindex);
        }

        #region 鼠标单击出现编辑框

        private void myDGV_superCrownidea_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks (row -1) and row-header clicks (column -1) are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}

            // 处理文本列的编辑
            MyDataGridViewTextAndImageCell tAICell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            // Text cells react only when their icon is clicked. The icon rectangle is tested
            // against the mouse position converted to the grid's client coordinates.
            if (tAICell != null && tAICell.Image != null)
            {
                MyTipDialog errorTip = null; 
                Point p = tAICell.ImageLocation;
                Rectangle r = new Rectangle(p, tAICell.Image.Size);
                Point relativeP = myDGV_superCrownidea.PointToClient(Control.MousePosition);
                if (r.Contains(relativeP))
                {
                    // superCrownIdeaIndexList maps the clicked row index to that row's record
                    // uuid.
                    string curuuid = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
                    if (BSuperCrownidea.bindingDataKey.ContainsKey(curuuid))
                    {
                        DataRow row = BSuperCrownidea.bindingDataKey[curuuid];
                        OnlineType os = (OnlineType)MyConvert.ToShort(row["Tag"]);
                        // Icon clicks on rows whose cached Tag is OnlineType.delete do nothing.
                        if (os == OnlineType.delete)
                        {
                            return;
                        }
                    }

                    switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Status":
                            // Shows the audit failure reason from the cached row, positioned at
                            // the mouse.
                            errorTip = new Melrorix.MyControl.MyTipDialog("审核未通过", BSuperCrownidea.bindingDataKey[curuuid]["AuditFailedReason"].ToString());
                            errorTip.Show(Control.MousePosition);
                            break;
                        case "C_SubchainName":
                            ModifyTextSubchain();
                            break;
                        case "C_ActivityName":
                            ModifyActivity();
                            break;
                        case "C_Column1Name":
                            // Column cells map to zero-based indexes: C_Column1Name gives 0 and
                            // C_Column5Name gives 4, the same numbering btColumnEdit_Click
                            // produces.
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
                            // Opens a modal preview built from the shadow data stored for this
                            // record's uuid.
                            MySuperCrownideaShadowPreview csp = new MySuperCrownideaShadowPreview(BSuperCrownidea.GetSuperCrownideaShadowByUuid(aDbkey, curuuid));
                            csp.ShowDialog();
                            break;
                        case "C_Description":
                        case "C_PicUrl":
                            // Making the cell current and starting the edit raises
                            // EditingControlShowing. That handler hooks up the inline text box.
                            myDGV_superCrownidea.CurrentCell = tAICell;
                            myDGV_superCrownidea.BeginEdit(true);
                            break;
                    }                    
                }
                // Once a text-and-image cell has been found, the handler returns whether or not
                // the icon was hit, so the drop-down check below is skipped.
                return;
            }

            // Only the C_Pause column opens its drop-down from an icon click; other drop-down
            // cells ignore the click.
            MyDataGridViewImageDropDownCell dropDownCell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (dropDownCell != null)
            {
                Point p = dropDownCell.ImageLocation;
                Rectangle r = new Rectangle(p, dropDownCell.Image.Size);
                Point relativeP = myDGV_superCrownidea.PointToClient(Control.MousePosition);
                if (r.Contains(relativeP))
                {
                    switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Pause":
                            myDGV_superCrownidea.CurrentCell = dropDownCell;
                            myDGV_superCrownidea.BeginEdit(true);
                            break;
                    }
                }
            }
        }

        #endregion

        private void myDGV_superCrownidea_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            // The iEventCombox flag makes this setup run once until something sets the flag again.
            // The grid reuses its editing control, so subscribing SelectionChangeCommitted on
            // every edit would run the handler several times.
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl) && iEventCombox == true)
            {
                ComboBox combox = (ComboBox)e.Control;
                combox.Items.Clear();
                // Copies cbPause's items into the editing combo box so both offer the same
                // choices. The column index is kept in Tag.
                object[] objs = new object[cbPause.Items.Count];
                cbPause.Items.CopyTo(objs, 0);
                combox.Items.AddRange(objs);
                combox.DropDownStyle = ComboBoxStyle.DropDownList;
                combox.Tag = dataGridView.CurrentCell.ColumnIndex;
                combox.SelectionChangeCommitted += cbPause_SelectionChangeCommitted;
                iEventCombox = false;
                iEventTextBox = true;
            }

            // Chooses the setup by the column's bound property name rather than by the column's
            // Name.
            switch (dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "Pause":
                    ComboBox comboBox = (ComboBox)e.Control;
                    // Shows the cell's current value as the combo box's starting text.
                    comboBox.Text = dataGridView.CurrentCell.Value.ToString();
                    break;
                case "Description":
                    // Keeps the editing text box in editTextBox, names it tbDescription, and
                    // attaches the leave and text-change handlers for the description column.
                    this.editTextBox = (MyTextBox)e.Control;
                    editTextBox.Name = "tbDescription";
                    editTextBox.Leave += new EventHandler(textBox_Leave);
                    editTextBox.TextChanged += new EventHandler(name_textBox_TextChanged);
                    break;
                case "PicUrl":
                    // Same setup as for the description column, but the text box is named tbPicUrl
                    // and uses the URL text-change handler.
                    this.editTextBox = (MyTextBox)e.Control;
                    editTextBox.Name = "tbPicUrl";
                    editTextBox.Leave += new EventHandler(textBox_Leave);
                    editTextBox.TextChanged += new EventHandler(picurl_textBox_TextChanged);
                    break;
            }
        }

        #region textbox

        // 整理额外创意链接名
        private void name_textBox_TextChanged(object sender, EventArgs e)
        {
            // Passes the text through the validator's chain-name normalization and then through
            // MyConvert.ConvertCHTToCHS, and writes the result back into the box.
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            textBox.Text = MyConvert.ConvertCHTToCHS(Businessvalidator.CpcExtraIdeaValidator.changeExtraIdeaChainName(textBox.Text));
        }

        /// <summary>
        /// 响应键盘按键，文本赋值
        /// </summary>
        private void picurl_textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            // 待输入文本
            string sTxt = string.Empty;
            // 光标在文本框的位置
            int cursorPos = textBox.SelectionStart;
            textBox.Text = Businessvalidator.CpcExtraIdeaValidator.changeExtraIdeaChainUrl(textBox.Text);
            // The protocol prefix is left out of the counted text. Only the part after
            // HTTPHEAD_LENTGH characters counts towards the limit.
            if (!string.IsNullOrEmpty(textBox.Text) && textBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL))
            {
                sTxt = textBox.Text.Substring(CpcConstants.HTTPHEAD_LENTGH);
            }
            else
            {
                sTxt = textBox.Text;
            }
            textBox.SelectionStart = cursorPos;
            // Length is counted in bytes of the system default ANSI encoding, not in characters.
            byte[] buf = System.Text.Encoding.Default.GetBytes(sTxt);
            int length = buf.Length;
            // The limit is MaxLength minus HTTPHEAD_LENTGH. Example: with a limit of L and a
            // remainder of L + 3 bytes, the remainder is cut to its first L bytes, the prefix is
            // put back if it was there, and the label shows "L/L".
            if (length > textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                textBox.Text = textBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ?
                    CpcConstants.HTTP_URL_PROTOCOL + System.Text.Encoding.Default.GetString(buf, 0, textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH) : System.Text.Encoding.Default.GetString(buf, 0, textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
                length = textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH;

                    lbPicUrl.Text = string.Format("{0}/{0}",length);

            }
            // After a truncation, length equals the limit, so this branch also runs and writes the
            // same "L/L" label. Without a truncation it shows "current/limit".
            if (length <= textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                    lbPicUrl.Text = string.Format("{0}/{1}",length, textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
            }
        }

        #endregion

        #endregion

        private void myDGV_supercrownIdea_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            // curHeaderCell is updated on every filter click, even when the column has no
            // auto-filter header. In that case no popup is shown.
            MyDataGridViewAutoFilterColumnHeaderCell headerCell = (myDGV_superCrownidea
                .Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell);

            curHeaderCell = headerCell;
            if (headerCell != null)
            {
                FilterPopupForm popupForm = null;

                string curshowtext = myDGV_superCrownidea.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType curfilterMulSelectType = new FilterMultiSelectType();
                curfilterMulSelectType.ColName = myDGV_superCrownidea.Columns[e.ColumnIndex].Name;
                // By default the database field is the column name with "C_" removed. For example,
                // C_GroupName filters on GroupName.
                curfilterMulSelectType.DBField = curfilterMulSelectType.ColName.Replace("C_", "");
                //设置筛选项
                switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
                {
                    case "C_Column1Name":
                    case "C_Column2Name":
                    case "C_Column3Name":
                    case "C_Column4Name":
                    case "C_Column5Name":
                        // All five column fields, the subchain and the activity filter on the same
                        // SubchainList field, each through a text popup.
                        curfilterMulSelectType.DBField = "SubchainList";
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType);
                        break;
                    case "C_SubchainName":
                        curfilterMulSelectType.DBField = "SubchainList";
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType);
                        break;
                    case "C_ActivityName":
                        curfilterMulSelectType.DBField = "SubchainList";
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType);
                        break;
                    case "C_GroupName":
                    case "C_CpcPlanName":
                    case "C_Description":
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType);
                        break;
                    case "C_PicUrl":
                        // The picture URL filters on the PicList field, using the URL text popup
                        // instead of the name popup.
                        curfilterMulSelectType.DBField = "PicList";
                        popupForm = new FilterUrlTextPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType);
                        break;
                    case "C_Status":
                        // FieldMappings maps display text to stored status codes, with "0"
                        // standing for locally added rows. filterDisplayValueMaps holds the
                        // reverse map, from code to text.
                        Dictionary<string, string> dicstat = new Dictionary<string, string>();
                        dicstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.dracut), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.dracut).ToString());
                        dicstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.reject), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.reject).ToString());
                        dicstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.ready), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.ready).ToString());
                        dicstat.Add("本地新增", "0");
                        curfilterMulSelectType.FieldMappings = dicstat;
                        // The reverse map is added only the first time for each column name, since
                        // Dictionary.Add throws on a duplicate key.
                        if(!filterDisplayValueMaps.ContainsKey(curfilterMulSelectType.ColName))
                        {
                            Dictionary<string, string> curdis = new Dictionary<string, string>();
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.dracut).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.dracut));
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.reject).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.reject));
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.ready).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.ready));
                            curdis.Add("0", "本地新增");
                            filterDisplayValueMaps.Add(curfilterMulSelectType.ColName, curdis);
                        }

                        popupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType, true);
                        break;
                    case "C_Pause":
                        // Pause filtering maps the two AppSetting labels to "0" and "1" and uses a
                        // single-choice popup.
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add(AppSetting.IdeaPauseFalseString, "0");
                        dic.Add(AppSetting.IdeaPauseTrueString, "1");
                        curfilterMulSelectType.FieldMappings = dic;
                        if (!filterDisplayValueMaps.ContainsKey(curfilterMulSelectType.ColName))
                        {
                            Dictionary<string, string> curdis = new Dictionary<string, string>();
                            curdis.Add("0", AppSetting.IdeaPauseFalseString);
                            curdis.Add("1", AppSetting.IdeaPauseTrueString);
                            filterDisplayValueMaps.Add(curfilterMulSelectType.ColName, curdis);
                        }
                        popupForm = new Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType, true);
                        break;
                    case "C_ShadowStatus":
                        Dictionary<string, string> dicshadowstat = new Dictionary<string, string>();
                        // "NULL" matches records with no shadow status. This column filters on the
                        // IsShadow field.
                        dicshadowstat.Add("(无)", "NULL");
                        dicshadowstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.dracut), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.dracut).ToString());
                        dicshadowstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.reject), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.reject).ToString());
                        dicshadowstat.Add(RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.ready), ((int)RENNOTIA.Model.MelrorixEnum.StatusAll.ready).ToString());
                        curfilterMulSelectType.FieldMappings = dicshadowstat;
                        curfilterMulSelectType.DBField = "IsShadow";
                        if (!filterDisplayValueMaps.ContainsKey(curfilterMulSelectType.ColName))
                        {
                            Dictionary<string, string> curdis = new Dictionary<string, string>();
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.dracut).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.dracut));
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.reject).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.reject));
                            curdis.Add(((int)RENNOTIA.Model.MelrorixEnum.StatusAll.ready).ToString(), RENNOTIA.Model.ModelService.GetValue.StatusValue(RENNOTIA.Model.MelrorixEnum.StatusAll.ready));
                            curdis.Add("NULL", "(无)");
                            filterDisplayValueMaps.Add(curfilterMulSelectType.ColName, curdis);
                        }

                        popupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownidea, curshowtext, curfilterMulSelectType, true);
                        break;
                }
                // Columns not listed above get no popup. Each new popup reports back through
                // SetFilter.
                if (popupForm != null)
                {
                    popupForm.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    headerCell.ShowFilterPopupWindow(popupForm);
                }

            }
        }

        #region tab标签区域

        /// <summary>
        /// 帐户全局筛选器
        /// </summary>
        /// <param name="filters"></param>
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            // An empty filter set clears every tab. Each filter key must exist in
            // columnHeaderNameTextDic, or the lookup below throws.
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> overFilterList = new List<string>();
            Dictionary<string, string> dics = new Dictionary<string, string>();
            int curindex = 0;
            foreach (var item in filters)
            {
                string columnname = columnHeaderNameTextDic[item.Key];
                string str = item.Value.FilterShowText;
                // Only the first six filters, in enumeration order, become tabs. Every filter
                // beyond them shows the modal "more filters" tip once, so eight filters show it
                // twice, and is marked for removal.
                if (curindex >= 6)
                {
                    overFilterList.Add(item.Key);
                    FilterMoreTip tip = new FilterMoreTip();
                    tip.ShowDialog();
                }
                else
                {
                    // The tabs are keyed by header text, so when two filters share a header text
                    // the first one wins.
                    if (!dics.ContainsKey(columnname))
                    {
                        dics.Add(columnname, str);
                    }
                }
                curindex++;
            }

            // The extra filters are removed from BSuperCrownidea.CurrentFilters only after the
            // loop over filters has finished.
            foreach (var item in overFilterList)
            {
                if (BSuperCrownidea.CurrentFilters.ContainsKey(item))
                {
                    BSuperCrownidea.CurrentFilters.Remove(item);
                }
            }
            tabSearchListControl1.UpdateFilters(dics);
        }

        public void UpdateSearchAndFilterTabs()
        {
            // Queues the tab refresh on the tab control's thread and returns without waiting, so
            // it can be called from another thread.
            tabSearchListControl1.BeginInvoke(new MyDelegate(delegate()
            {
                tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        #endregion
    }
}
