/*
 * Edits mobile super crownidea records from the grid and its side controls. Each Update method
 * reloads the records named by selectedUuids from aDbkey and changes one field. It sets that
 * field's tag to Modified or Unmodified by comparing it with its backup value, and revalidates
 * LocalState against the current account's domains. It then collects the touched group uuids and
 * passes both lists to UpdateMobileSupercrownidea. The grid click handler turns a click on a
 * cell's icon into edit mode, a dialog or a preview. EditingControlShowing wires the grid's
 * editing controls to the same URL and pause handlers the side controls use.
 */
using log4net;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using RENNOTIA.BizConst.Constants;
using Constants = RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace Melrorix.Windows.MyControl
{
	/// <summary>
	/// 基准界面
	/// </summary>
	public partial class MyMobileSuperCrownidea : UserControl , IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
            #region 过长提示
            /// <summary>
            /// Shared by the description text boxes to show a length hint whenever their text
            /// changes.
            /// </summary>
            private void tbDes_Textchanged(object sender, EventArgs e)
            {
                // Senders that are not a MyBaseTextBox are ignored, and no hint is shown for them.
                MyBaseTextBox tb = sender as MyBaseTextBox;
                if (tb != null)
                {
                    // The check and the hint are delegated to the PC controller, which is passed
                    // this control as the place to show the hint.
                    MyApplication.C_PCSuperCrownidea.ShowLengthHint(tb,this);
                }
            }
            #endregion
            #region 状态TextBox事件
            //输入链接时，自动添加http://
            private void tbUrl_TextChanged(object sender, EventArgs e)
            {
            // Serves both the side URL text boxes and the grid's URL editing boxes.
            // EditingControlShowing attaches it and copies MaxLength from the matching side box,
            // so both kinds of box are cut at the same limit.
            MyBaseTextBox tb = sender as MyBaseTextBox;
            // Ends up holding the link without its protocol prefix, so that only the part the user
            // typed is measured against the length limit.
            string strOld = string.Empty;
            //编辑状态下的光标位置
            //如果后续操作中删除了换行的最后一个字符，则光标会自动移到文字最后
            int selectionStart = tb.SelectionStart;
            // Assigning Text here moves the caret, which is why SelectionStart is read first and
            // restored afterwards.
            tb.Text = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(tb.Text);

            //隐藏http:// 让界面呈现真实链接状态
            if (!string.IsNullOrEmpty(tb.Text) && tb.Text.StartsWith(Constants.CpcConstants.HTTP_URL_PROTOCOL))
            {
            // Skips the first HTTPHEAD_LENTGH characters, so the byte count below ignores the
            // prefix that was added automatically.
            strOld = tb.Text.Substring(Constants.CpcConstants.HTTPHEAD_LENTGH);
        }
            else
            {
            // A text without the prefix is measured whole.
            strOld = tb.Text;
        }

            //还原输入链接时 自动添加http://后光标位置变化
            tb.SelectionStart = selectionStart;

            //处理链接过长后截断（双字符时需特殊处理，不然会有乱码）
            byte[] urlOld = Encoding.Default.GetBytes(strOld);
            // The length is counted in Encoding.Default bytes rather than characters, so a
            // double-byte character uses two units of the limit.
            int newByte = urlOld.Length;
            // The room left for the link is MaxLength minus the prefix length. For example, with a
            // MaxLength of 50 and a prefix length of 10, a link part of 41 bytes is cut back to
            // 40.
            if (newByte > tb.MaxLength - Constants.CpcConstants.HTTPHEAD_LENTGH)
            {
            // The text is rebuilt with the prefix when it had one, and CutToByteLength trims the
            // link part on a byte boundary so a double-byte character is not split in half.
            tb.Text = tb.Text.StartsWith(Constants.CpcConstants.HTTP_URL_PROTOCOL) ? Constants.CpcConstants.HTTP_URL_PROTOCOL + MyExtraidea.CutToByteLength(strOld, tb.MaxLength - Constants.CpcConstants.HTTPHEAD_LENTGH) :
                    MyExtraidea.CutToByteLength(strOld, tb.MaxLength - Constants.CpcConstants.HTTPHEAD_LENTGH);
        }
            }
            /// <summary>
            /// Handles the side pause combo box. Choosing the iDifferent item changes nothing. Any
            /// other choice applies that pause value to every selected record.
            /// </summary>
            private void cbPause_SelectedValueChanged(object sender, EventArgs e)
            {
                // This is a direct cast, so the sender must be a ComboBox and each item must be a
                // MyItem.
                ComboBox cb = (ComboBox)sender;
                MyItem item = (MyItem)cb.SelectedItem;
                // The iDifferent cleanup applies only to the combo box named cbPause. Other combo
                // boxes go straight to the update.
                if (item != null && cb.Name == "cbPause")
                {
                    // Picking the iDifferent entry is not a real value, so it returns without
                    // touching the data.
                    if (item.Text == this.iDifferent)
                    {
                        return;
                    }
                    else
                    {
                        // The iDifferent entry is removed only when the list holds more than two
                        // items. After a real value is chosen, it can no longer be selected.
                        if (cb.Items.Count > 2)
                        {
                            for (int i = 0; i < cb.Items.Count; i++)
                            {
                                MyItem itemOld = cb.Items[i] as MyItem;
                                if (itemOld.Text == this.iDifferent)
                                {
                                    cb.Items.RemoveAt(i);
                                    // Only the first matching entry is removed. Removing items
                                    // shifts the indexes, so the loop stops there.
                                    break;
                                }
                            }
                        }
                    }
                }

                // This null check comes after the cleanup block because that block already tests
                // item for null itself.
                if (item == null)
                {
                    return;
                }
                // The item's Value must be a bool, or this cast throws.
                this.UpdatePause((bool)item.Value);
                // Restores the grid display once the pause update has been applied.
                recoverDispalyAfterEdit();
            }
            /// <summary>
            /// 更新子链名
            /// </summary>
            /// <param name="rank"></param>
            /// <param name="subchainName"></param>
            private void UpdateSubchainName(SupercrownideaSubchainRank rank, string subchainName)
            {
                // Receives only the records whose subchain name actually changed. Those records
                // are passed on to UpdateMobileSupercrownidea.
                List<MSuperCrownidea> newExtraideas = new List<MSuperCrownidea>();
                // A set of group uuids, so each group is reported once even when several of its
                // records change.
                HashSet<string> groupids = new HashSet<string>();

                // Records are read fresh for the current selection each time. Edits are applied to
                // these objects and not to the grid rows.
                IList<MSuperCrownidea> extraideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
                foreach (MSuperCrownidea extraidea in extraideas)
                {
                    // Records of other device types are left unchanged.
                    if (extraidea.DeviceType == (short)DeviceType.Mobile)
                    {
                        // SingleOrDefault requires each mobile record to hold exactly one subchain
                        // with this rank. It throws when several match.
                        if (extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name != subchainName)
                        {
                            extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name = subchainName;

                            MSuperCrownideaSubchain theSubChain = extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank);
                            string name = extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name;
                            string nameB = extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).NameBackup;
                            // The tag is computed from the stored backup. Typing the original name
                            // back turns the subchain to Unmodified again.
                            theSubChain.NameTag = name == nameB ? ColumnState.Unmodified : ColumnState.Modified;
                            // Validation runs after the field change so LocalState reflects the
                            // new name. GetTag then refreshes the record's tags from that state.
                            extraidea.LocalState = MobileSuperCrownideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                            MobileSuperCrownideaValue.GetTag(extraidea);
                            if (!groupids.Contains(extraidea.Groupuuid))
                            {
                                groupids.Add(extraidea.Groupuuid);
                            }
                            newExtraideas.Add(extraidea);
                        }
                    }

                }

                // Called even when the list is empty, for example when every selected record
                // already had this name.
                UpdateMobileSupercrownidea(newExtraideas, new List<string>(groupids));
            }
            /// <summary>
            /// 更新通用子链url
            /// </summary>
            /// <param name="rank"></param>
            /// <param name="subchainUrl"></param>
            private void UpdateSubchainUrl(SupercrownideaSubchainRank rank, string subchainUrl)
            {
                // A non-empty URL without an http or https prefix gets HTTP_URL_PROTOCOL
                // prepended. An empty URL stays empty.
                if (!string.IsNullOrEmpty(subchainUrl) && !subchainUrl.StartsWith(Constants.CpcConstants.HTTP_URL_PROTOCOL) && !subchainUrl.StartsWith(Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    subchainUrl = Constants.CpcConstants.HTTP_URL_PROTOCOL + subchainUrl;
                }

                List<MSuperCrownidea> newExtraideas = new List<MSuperCrownidea>();
                HashSet<string> groupids = new HashSet<string>();

                IList<MSuperCrownidea> extraideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
                foreach (MSuperCrownidea extraidea in extraideas)
                {
                    if (extraidea.DeviceType == (short)DeviceType.Mobile)
                    {
                        // The comparison uses the prefixed value. Typing a link without the
                        // protocol still matches a stored link that has it, and the record is
                        // skipped.
                        if (extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Url != subchainUrl)
                        {
                            MSuperCrownideaSubchain theSubChain = extraidea.SubchainList.Cast<MSuperCrownideaSubchain>().SingleOrDefault(sc => sc.Rank == rank);
                            // The stored value passes through changeExtraIdeaChainUrl, so it may
                            // differ from the string compared above.
                            theSubChain.Url = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(subchainUrl);
                            // Compared with MyTools.UrlEqual rather than plain string equality, so
                            // the UrlTag follows that helper's notion of the same link.
                            theSubChain.UrlTag = MyTools.UrlEqual(theSubChain.Url, theSubChain.UrlBackup)
                    ? ColumnState.Unmodified : ColumnState.Modified;
                            extraidea.LocalState = MobileSuperCrownideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                            MobileSuperCrownideaValue.GetTag(extraidea);

                            if (!groupids.Contains(extraidea.Groupuuid))
                            {
                                groupids.Add(extraidea.Groupuuid);
                            }

                            newExtraideas.Add(extraidea);
                        }
                    }


                }

                UpdateMobileSupercrownidea(newExtraideas, new List<string>(groupids));
            }
            /// <summary>
            /// 图片url
            /// </summary>
            /// <param name="picType"></param>
            /// <param name="picUrl"></param>
            private void UpdatePicUrl(int picType, string picUrl)
            {
                // Prefixes the picture URL the same way the subchain URL update does.
                if (!string.IsNullOrEmpty(picUrl) && !picUrl.StartsWith(Constants.CpcConstants.HTTP_URL_PROTOCOL) && !picUrl.StartsWith(Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    picUrl = Constants.CpcConstants.HTTP_URL_PROTOCOL + picUrl;
                }

                IList<MSuperCrownidea> extraideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
                List<MSuperCrownidea> newExtraideas = new List<MSuperCrownidea>();
                HashSet<string> groupids = new HashSet<string>();

                foreach (MSuperCrownidea extraidea in extraideas)
                {
                    // Records with no picture list, or an empty one, are skipped entirely. No
                    // picture is created for them.
                    if (extraidea.PicList != null && extraidea.PicList.Count != 0)
                    {
                        if (extraidea.PicList.Find(pc => pc.PicType == picType) != null)
                        {
                            // A record whose picture of this type already has exactly this URL is
                            // skipped and not reported as changed.
                            if (extraidea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(pc => pc.PicType == picType).PicUrl == picUrl)
                            {
                                continue;
                            }
                        }

                        // This is null when the record has pictures, but none of this type.
                        MSuperCrownideaPic pic = extraidea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(pc => pc.PicType == picType);

                        if (pic == null)
                        {
                            // A missing picture of the requested type is created with a new uuid
                            // and linked to its record by Extraideauuid. Setting a URL can
                            // therefore add a picture entry.
                            pic = new MSuperCrownideaPic();
                            pic.PicType = picType;
                            pic.Extraideauuid = extraidea.Extraideauuid;
                            pic.Picuuid = MyTools.NewGuid();
                            extraidea.PicList.Add(pic);
                        }

                        pic.PicUrl = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(picUrl);
                        // A newly created picture has no backup set here, so its tag comes from
                        // comparing the new URL with that default value.
                        pic.PicUrlTag = MyTools.UrlEqual(pic.PicUrl, pic.PicUrlBackup)
                    ? ColumnState.Unmodified : ColumnState.Modified;
                        extraidea.LocalState = MobileSuperCrownideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                        MobileSuperCrownideaValue.GetTag(extraidea);
                        if (!groupids.Contains(extraidea.Groupuuid))
                        {
                            groupids.Add(extraidea.Groupuuid);
                        }
                        // Every record that reaches this point is counted as changed, including
                        // those that just received a new picture.
                        newExtraideas.Add(extraidea);

                    }
                }

                UpdateMobileSupercrownidea(newExtraideas, new List<string>(groupids));
            }
            /// <summary>
            /// 上传图片
            /// </summary>
            /// <param name="picType"></param>
            /// <param name="imageLocation"></param>
            private void updatePicFile(int picType, string imageLocation)
            {
                {
                    // Sets or clears the picture file of the given type on every selected record,
                    // then refreshes the group nodes of the affected groups.
                    IList<MSuperCrownidea> extraideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
                    List<MSuperCrownidea> newExtraideas = new List<MSuperCrownidea>();
                    HashSet<string> groupuuids = new HashSet<string>();
                    foreach (MSuperCrownidea extraidea in extraideas)
                    {
                        if (extraidea.PicList != null && extraidea.PicList.Count != 0)
                        {
                            if (extraidea.PicList.Find(pc => pc.PicType == picType) != null)
                            {
                                // Compares the full image location with the stored file name. The
                                // record is skipped only when the two strings are identical.
                                if (extraidea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(pc => pc.PicType == picType).Pic == imageLocation)
                                {
                                    continue;
                                }
                            }

                            MSuperCrownideaPic pic = extraidea.PicList.Cast<MSuperCrownideaPic>().SingleOrDefault(pc => pc.PicType == picType);
                            // Unlike UpdatePicUrl, a missing picture of this type is not created.
                            // That record is left untouched.
                            if (pic == null)
                            {
                                continue;
                            }
                            if (string.IsNullOrEmpty(imageLocation))
                            {
                                // An empty location clears the picture. The tag is Unmodified only
                                // if the backup was empty too.
                                pic.Pic = string.Empty;
                                pic.PicTag = pic.Pic == pic.PicBackup ? ColumnState.Unmodified : ColumnState.Modified;
                            }
                            else
                            {
                                pic.Pic = Path.GetFileName(imageLocation);
                                // The tag is decided from the bare file name before the copy. The
                                // next line replaces Pic with whatever CopyPicWithMobileEnabled
                                // returns.
                                pic.PicTag = pic.Pic == pic.PicBackup ? ColumnState.Unmodified : ColumnState.Modified;
                                //写入图片文件
                                pic.Pic = MyPicUtils.CopyPicWithMobileEnabled(imageLocation, BAccount.GetLocalPath(pic.Pic), true);
                            }
                            // Validation runs on the record after Pic has its final value.
                            extraidea.LocalState = MobileSuperCrownideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                            MobileSuperCrownideaValue.GetTag(extraidea);
                            if (!groupuuids.Contains(extraidea.Groupuuid))
                            {
                                groupuuids.Add(extraidea.Groupuuid);
                            }
                            newExtraideas.Add(extraidea);
                        }
                    }
                    // The records are saved first. The node refresh is queued afterwards.
                    UpdateMobileSupercrownidea(newExtraideas, new List<string>(groupuuids));
                    // BeginInvoke posts the refresh to the UI thread's message queue, so it runs
                    // after the current handler returns.
                    this.BeginInvoke(new MyDelegate(() =>
                        {
                            // Only the groups collected above are refreshed for the current
                            // account.
                            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupuuids));
                        }));
                }
            }
            /// <summary>
            /// Applies one pause value to the selected records. Unlike the other Update methods, it
            /// never skips a record whose value is already equal.
            /// </summary>
            private void UpdatePause(bool pause)
            {
                // The records come from GetListPauseByIndex, which is given the selected uuids and
                // the pause value. Each record it returns is updated.
                IList<MSuperCrownidea> keywords = BMobileSuperCrownidea.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);
                List<MSuperCrownidea> newKeywords = new List<MSuperCrownidea>();
                HashSet<string> groupids = new HashSet<string>();

                foreach (MSuperCrownidea keyword in keywords)
                {
                    keyword.Pause = pause;
                    // Setting pause back to its backup value marks the field Unmodified.
                    keyword.PauseTag = keyword.Pause == keyword.PauseBackup ? ColumnState.Unmodified : ColumnState.Modified;
                    keyword.LocalState = MobileSuperCrownideaValue.Validate(keyword, BAccount.CurrentAccount.domains);
                    MobileSuperCrownideaValue.GetTag(keyword);
                    newKeywords.Add(keyword);
                    if (!groupids.Contains(keyword.Groupuuid))
                    {
                        groupids.Add(keyword.Groupuuid);
                    }
                }
                // Groups are deduplicated through the set before being passed on with the records.
                UpdateMobileSupercrownidea(newKeywords, new List<string>(groupids));
            }
            #endregion 状态TextBox事件
            #region myDGV_mobileSuperCrownidea
            /// <summary>
            /// 鼠标单击表格单元格事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void myDGV_mobileSuperCrownidea_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
            {
                //行索引和列索引小于零时，不予处理
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    // Header cells report a negative row or column index and are ignored.
                    return;
                }
                // Icon clicks are handled for two cell kinds: text-and-image cells here, and image
                // drop-down cells in the else branch.
                MyDataGridViewTextAndImageCell cellImage = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                //有图片的单元格鼠标单击事件
                if (cellImage != null && cellImage.Image != null)
                {
                    // Used only by the audit status column to show the failure reason.
                    MyTipDialog fDialog = null;
                    //图片位置
                    Point imageLocation = cellImage.ImageLocation;
                    //图片区域
                    Rectangle rect = new Rectangle(imageLocation, cellImage.Image.Size);
                    //鼠标当前位置
                    Point currentMousePoint = myDGV_mobileSuperCrownidea.PointToClient(Control.MousePosition);
                    //点击图标，则显示预览效果
                    if (rect.Contains(currentMousePoint))
                    {
                        // Maps the grid row to the record key. superCrownIdeaIndexList must be
                        // kept in the same order as the grid rows.
                        string index = BMobileSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
                        // Dispatch is by column name. A click on the icon of any other column does
                        // nothing.
                        switch (myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name)
                        {
                            #region 图片
                            case "C_PicUrl":
                            case "C_Activity1PicUrl":
                            case "C_Activity2PicUrl":
                                {
                                    // Making the picture cell current before BeginEdit lets
                                    // EditingControlShowing set up the URL editing box for this
                                    // column. The true argument selects all of its text.
                                    myDGV_mobileSuperCrownidea.CurrentCell = cellImage;
                                    myDGV_mobileSuperCrownidea.BeginEdit(true);
                                    return;
                                }
                            #endregion 图片
                            #region 子链
                            // Opens the text subchain editor, but only when the row's data is
                            // present and its Tag is not Failed.
                            case "C_TextSubchains":
                                //查阅信息失效状态下，点击事件需跳过
                                if (BMobileSuperCrownidea.bindingDataKey.ContainsKey(index))
                                {
                                    DataRow row = BMobileSuperCrownidea.bindingDataKey[index];
                                    OnlineType tag = (OnlineType)MyConvert.ToShort(row["Tag"]);
                                    if (tag == OnlineType.Failed)
                                    {
                                        // Breaking out of the switch ends the handler with no
                                        // action, because no code follows the switch.
                                        break;
                                    }
                                }
                                else
                                {
                                    // A row missing from bindingDataKey is treated like a failed
                                    // one.
                                    break;
                                }
                                ModifyTextSubchain();
                                return;
                            #endregion 子链
                            #region 通用子链
                            case "C_Activity1Text":
                            case "C_Activity2Text":
                                // The activity column selects the subchain rank: 1 for
                                // C_Activity1Text, anything else gives 2.
                                int rank = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name == "C_Activity1Text" ?
                                    1 : 2;
                                //查阅信息失效状态下，点击事件需跳过
                                if (BMobileSuperCrownidea.bindingDataKey.ContainsKey(index))
                                {
                                    DataRow row = BMobileSuperCrownidea.bindingDataKey[index];
                                    OnlineType tag = (OnlineType)MyConvert.ToShort(row["Tag"]);
                                    if (tag == OnlineType.Failed)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // As with the text subchain column, a missing or failed row
                                    // blocks the edit.
                                    break;
                                }
                                // ModifyActivity receives the rank chosen above.
                                ModifyActivity(rank);
                                return;
                            #endregion 通用子链
                            #region 预览
                            case "C_ShadowStatus":
                                // The preview is built from the shadow data stored for this record
                                // key.
                                MyMobileSupercrownideaPreview preDialog = new MyMobileSupercrownideaPreview(BMobileSuperCrownidea.GetSuperCrownideaShadowByUuid(aDbkey, index));
                                preDialog.ShowDialog();
                                // The preview is shown modally and disposed once it closes.
                                preDialog.Dispose();
                                return;
                            #endregion 预览
                            #region 其他状态
                            case "C_Status":
                                // The indexer requires the key to exist in bindingDataKey. The
                                // dialog shows the row's AuditFailedReason at the mouse position.
                                fDialog = new MyTipDialog("审核未通过", BMobileSuperCrownidea.bindingDataKey[index]["AuditFailedReason"].ToString());
                                fDialog.Show(Control.MousePosition);
                                return;
                            #endregion 其他状态
                        }
                    }
                }
                else
                {
                    // Reached when the cell is not a text-and-image cell or has no image. It then
                    // checks for the pause column's image drop-down cell.
                    MyDataGridViewImageDropDownCell caIdeaImage = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (caIdeaImage != null)
                    {
                        //图片位置
                        Point imageLocation = caIdeaImage.ImageLocation;
                        //图片区域
                        Rectangle rect = new Rectangle(imageLocation, caIdeaImage.Image.Size);
                        //鼠标当前位置
                        Point currentMousePoint = myDGV_mobileSuperCrownidea.PointToClient(Control.MousePosition);
                        //是否暂停：鼠标单击编辑状态（鼠标悬浮得该路径的状态也就是edit状态）
                        if (rect.Contains(currentMousePoint))
                        {
                            string index = BMobileSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
                            switch (myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name)
                            {
                                case "C_Pause":

                                    // Starting the edit opens the drop-down editing control, which
                                    // EditingControlShowing fills with the pause choices.
                                    myDGV_mobileSuperCrownidea.CurrentCell = caIdeaImage;
                                    myDGV_mobileSuperCrownidea.BeginEdit(true);
                                    break;
                            }
                            // Any click on the icon returns here, even in a column other than
                            // C_Pause.
                            return;
                        }
                    }
                }
            }
            /// <summary>
            /// 单击时动态编辑：url、text和comboBox单击时验证及处理
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void myDGV_mobileSuperCrownidea_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
            {
                // The grid reuses its editing controls. Handlers attached here stay on them for
                // later edits.
                DataGridView tempDGV = sender as DataGridView;

                //由编辑状态下左键单击决定，图片（图片的编辑状态==选中状态）
                if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
                {
                    // The editing combo gets a copy of cbPause's current items, so the grid offers
                    // the same choices. That includes the iDifferent entry while it is still
                    // present.
                    ComboBox cbCell = (ComboBox)e.Control;
                    cbCell.Items.Clear();
                    object[] tempItems = new object[cbPause.Items.Count];
                    cbPause.Items.CopyTo(tempItems, 0);
                    cbCell.Items.AddRange(tempItems);
                    cbCell.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Stores the column being edited on the combo itself.
                    cbCell.Tag = tempDGV.CurrentCell.ColumnIndex;
                    // The two flags alternate. Repeated edits of the same kind attach no further
                    // handler until the other kind of editor has been set up.
                    if (iEventCombox == true)
                    {
                        cbCell.SelectionChangeCommitted += new EventHandler(cbPause_SelectionChangeCommitted);
                        iEventCombox = false;
                        iEventTextBox = true;
                    }
                }
                else if ((e.Control.GetType() == typeof(MyDataGridViewTextAndImageCell.DataGridViewMyTextAndImageEditingControl)) && iEventTextBox == true)
                {
                    // Kept in a field so that tb_Leave and later code can reach the active editing
                    // box.
                    editTextBox = (MyTextBox)e.Control;
                    editTextBox.Leave += new EventHandler(tb_Leave);
                    iEventTextBox = false;
                    iEventCombox = true;
                }
                // Dispatch here is by DataPropertyName, not by the column name used in the click
                // handler.
                switch (tempDGV.Columns[tempDGV.CurrentCell.ColumnIndex].DataPropertyName)
                {
                    #region 基本状态
                    case "Pause":
                        {
                            ComboBox cb = (ComboBox)e.Control;
                            // The combo shows the cell's current value as text. The cell value
                            // must not be null.
                            cb.Text = tempDGV.CurrentCell.Value.ToString();
                            break;
                        }
                    #endregion 基本状态
                    #region url状态
                    case "PicUrl":
                        {
                            // The editing box takes the side box's name and MaxLength, so
                            // tbUrl_TextChanged cuts it at the same limit as tbPicVisitUrl.
                            editTextBox = (MyTextBox)e.Control;
                            editTextBox.Name = "tbPicVisitUrl";
                            editTextBox.MaxLength = tbPicVisitUrl.MaxLength;
                            // The Tag records which picture URL the box edits, using the
                            // MobilecrownideaUpdateValue.EType value.
                            editTextBox.Tag = MobilecrownideaUpdateValue.EType.MainPicUrl;
                            // This subscription is not guarded by the flags. It is added each time
                            // a picture URL cell begins editing.
                            editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
                            break;
                        }
                    case "MobileActivity1PicUrl":
                        {
                            editTextBox = (MyTextBox)e.Control;
                            // Same setup as the main picture URL, mirroring the limit of
                            // tbActivity1VisitUrl.
                            editTextBox.Name = "tbActivity1VisitUrl";
                            editTextBox.MaxLength = tbActivity1VisitUrl.MaxLength;
                            editTextBox.Tag = MobilecrownideaUpdateValue.EType.Activity1PicUrl;
                            editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
                            break;
                        }
                    case "MobileActivity2PicUrl":
                        {
                            editTextBox = (MyTextBox)e.Control;
                            // Same setup again, mirroring the limit of tbActivity2VisitUrl.
                            editTextBox.Name = "tbActivity2VisitUrl";
                            editTextBox.MaxLength = tbActivity2VisitUrl.MaxLength;
                            editTextBox.Tag = MobilecrownideaUpdateValue.EType.Activity2PicUrl;
                            editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
                            break;
                        }
                        #endregion url状态
                }
            }
            /// <summary>
            /// Raised by the grid's pause editing combo when the user commits a choice. It follows
            /// the same rules as cbPause_SelectedValueChanged.
            /// </summary>
            private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
            {
                ComboBox cb = (ComboBox)sender;
                MyItem item = (MyItem)cb.SelectedItem;
                // The iDifferent handling runs only for a combo named cbPause. Other combos apply
                // the chosen value directly.
                if (cb.Name == "cbPause")
                {
                    if (item.Text == this.iDifferent)
                    {
                        return;
                    }
                    else
                    {
                        // As in the side combo, the iDifferent entry is removed only when more
                        // than two items are listed.
                        if (cb.Items.Count > 2)
                        {
                            for (int i = 0; i < cb.Items.Count; i++)
                            {
                                MyItem itemOld = cb.Items[i] as MyItem;
                                if (itemOld.Text == this.iDifferent)
                                {
                                    cb.Items.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                    }
                }

                if (item == null)
                {
                    return;
                }
                // Writes the chosen pause value to every selected record, then restores the grid
                // display.
                this.UpdatePause((bool)item.Value);
                recoverDispalyAfterEdit();
            }
            #endregion myDGV_mobileSuperCrownidea
    }

}
