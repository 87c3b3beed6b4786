/*
 * Drives a keyword grid that runs in virtual mode, together with the edit area beneath it.
 * CellValueNeeded turns each row index into a uuid through
 * BMobileCrownCommonKey.extraIdeaIndexList, then reads that row from the shared bindingDataKey
 * cache; on a cache miss it queries the database and stores the result. CellFormatting turns raw
 * values into icons and display text, and sets per-row styles and read-only state. CellMouseClick
 * reacts to clicks that land on a cell's image. SelectionChanged resets the shared selectedUuids
 * list, then calls SetTableEditAreaAfterSelectChange and UpdateButtonState, wrapped in a progress
 * dialog while the MultiSelected flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.Common;
using System.Windows.Forms;
using Melrorix.Windows.MyControl;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.MyControl;
using Melrorix.Language;
using Melrorix.Windows.MyClass;
using System.Drawing.Imaging;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileCrownCommonKeyword : UserControl, IMobileCrownCommonKeyListView
    {
        /// <summary>
        /// Fills the status label, the three picture URL boxes, the picture previews, the device
        /// type label and the pause combo from the current selection. It reloads the selected uuids
        /// into the shared selectedUuids field. It takes a single record's values, then replaces
        /// each field with iDifferent when several rows are selected and the selection disagrees on
        /// that field. Picture and combo updates are queued with BeginInvoke, so they run later on
        /// the controls' thread.
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            //得到选中keyword列表
            selectedUuids = getExtraideauuids();
            // An empty selection returns at once and leaves every edit-area control showing its
            // previous values.
            if (selectedUuids == null || selectedUuids.Count == 0)
                return;
            bool isUrl1Different = false;
            bool isUrl2Different = false;
            bool isUrl3Different = false;
            bool isPauseDifferent = false;
            bool isAreaAPPDifferent = false;
            string PagePic1Name = string.Empty;//页面截图1的图片名称
            string PagePic1Url = string.Empty;//页面截图1的URL
            string PagePic2Name = string.Empty;//页面截图2的图片名称
            string PagePic2Url = string.Empty;//页面截图2的URL
            string PagePic3Name = string.Empty;//页面截图3的图片名称
            string PagePic3Url = string.Empty;//页面截图3的URL
            bool IsPause = false;//只需要显示结果为否时的暂停状态就ok
            // These starting values are overwritten by the loaded record further down, before any
            // of them is used.
            OnlineType tag_OnlineType = (OnlineType)(-1);
            StatusAll statis_StatusAll = (StatusAll)0;
            // Only the first selected uuid found in the cache is read, and the loop then breaks.
            // If none are cached, the picture strings stay empty.
            foreach (string st in selectedUuids)
            {
                if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(st))
                {
                    DataRow aRow = BMobileCrownCommonKey.bindingDataKey[st];
                    PagePic1Name = aRow["Page1Pic"].ToString();
                    PagePic1Url = aRow["Page1PicUrl"].ToString();
                    PagePic2Name = aRow["Page2Pic"].ToString();
                    PagePic2Url = aRow["Page2PicUrl"].ToString();
                    PagePic3Name = aRow["Page3Pic"].ToString();
                    PagePic3Url = aRow["Page3PicUrl"].ToString();
                    IsPause = RENNOTIA.Common.MyConvert.ToBool(aRow["Pause"]);
                    tag_OnlineType = (OnlineType)RENNOTIA.Common.MyConvert.ToShort(aRow["Tag"]);
                    statis_StatusAll = (StatusAll)RENNOTIA.Common.MyConvert.ToShort(aRow["Status"]);
                    break;
                }
            }

            // The three picture objects are kept outside the PicList block because the queued
            // lambdas use them later to decide whether the delete buttons appear.
            MCrownCommonKeyPic aCrownnewsPICs_1 = null;
            MCrownCommonKeyPic aCrownnewsPICs_2 = null;
            MCrownCommonKeyPic aCrownnewsPICs_3 = null;

            // The record for the first selected uuid replaces the cached values for pause, tag and
            // status. Its values are the ones compared against the rest of the selection.
            MCrownCommonKey aMCrownCommonKey = BMobileCrownCommonKey.GetExtraideaByID(aDbkey,selectedUuids[0]);//选中的其中一条结果
            IsPause = aMCrownCommonKey.Pause;
            tag_OnlineType = aMCrownCommonKey.Tag;
            statis_StatusAll = aMCrownCommonKey.Status;

            // Picture names and URLs are replaced only when PicList is not null. When the list
            // exists but lacks a page type, that page becomes empty even if the cached row had a
            // value. When PicList is null, the values read from the cached row remain.
            if (aMCrownCommonKey.PicList != null)
            {
                aCrownnewsPICs_1 = aMCrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page1);
                PagePic1Name = aCrownnewsPICs_1 != null ? aCrownnewsPICs_1.Pic : string.Empty;
                PagePic1Url = aCrownnewsPICs_1 != null ? aCrownnewsPICs_1.PicUrl : string.Empty;

                aCrownnewsPICs_2 = aMCrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page2);
                PagePic2Name = aCrownnewsPICs_2 != null ? aCrownnewsPICs_2.Pic : string.Empty;
                PagePic2Url = aCrownnewsPICs_2 != null ? aCrownnewsPICs_2.PicUrl : string.Empty;

                aCrownnewsPICs_3 = aMCrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page3);
                PagePic3Name = aCrownnewsPICs_3 != null ? aCrownnewsPICs_3.Pic : string.Empty;
                PagePic3Url = aCrownnewsPICs_3 != null ? aCrownnewsPICs_3.PicUrl : string.Empty;
            }
            // Each check passes a column name, the first record's value, a picture type (-1 for
            // the non-picture Pause and Status columns) and all selected uuids. A true result
            // makes that field show iDifferent. Pause and Status are turned into integer text so
            // they match how those columns are compared.
            if (selectedUuids.Count > 1)//选中多行，计算值是否相同
            {
                isUrl1Different = BMobileCrownCommonKey.isHaveOtherValue(aDbkey,ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), PagePic1Url, (int)CrownCommonKeyPicType.Page1, selectedUuids);
                isUrl2Different = BMobileCrownCommonKey.isHaveOtherValue(aDbkey,ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), PagePic2Url, (int)CrownCommonKeyPicType.Page2, selectedUuids);
                isUrl3Different = BMobileCrownCommonKey.isHaveOtherValue(aDbkey,ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), PagePic3Url, (int)CrownCommonKeyPicType.Page3, selectedUuids);
                isPauseDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey,ColumnName.ECrownCommonKey.Pause.ToString(), MyTools.MyToInt32(IsPause).ToString(), -1, selectedUuids);
                isAreaAPPDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey,ColumnName.ECrownCommonKey.Status.ToString(), MyTools.MyToInt32(statis_StatusAll).ToString(), -1, selectedUuids);
            }

            //UI赋值
            MyControlDelegate.Control_Text(lbStatus, isAreaAPPDifferent ? iDifferent : RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.StatusStr(tag_OnlineType, MyTools.MyToInt32(statis_StatusAll)));
            // A URL box shows the first record's URL unless the multi-row check set its flag. With
            // a single selection the flags stay false.
            MyControlDelegate.Control_Text(tbPic1Url, isUrl1Different ? iDifferent : PagePic1Url);
            MyControlDelegate.Control_Text(tbPic2Url, isUrl2Different ? iDifferent : PagePic2Url);
            MyControlDelegate.Control_Text(tbPic3Url, isUrl3Different ? iDifferent : PagePic3Url);
         
            
            // The lambda reads selectedUuids when it runs on the UI thread, not when it is queued.
            lbPic1.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                // With several rows selected, there is no single image to show, so the preview is
                // cleared, labelled iDifferent, and its delete button is hidden.
                if (selectedUuids.Count > 1)
                {
                    lbPic1.BackgroundImage = null;
                    lbPic1.Text = iDifferent;
                    btDeletePic1.Visible = false;
                }
                else
                {
                    // The image is loaded only for exactly one selected row. If the list is empty
                    // by the time this runs, the old image stays, the text is cleared and the
                    // delete button is hidden.
                    if(selectedUuids.Count==1)
                        lbPic1.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(PagePic1Name));
                    lbPic1.Text = string.Empty;
                    btDeletePic1.Visible = selectedUuids.Count == 1 && aMCrownCommonKey.PicList != null && aMCrownCommonKey.PicList.Count > 0 && aCrownnewsPICs_1 != null && !String.IsNullOrEmpty(aCrownnewsPICs_1.Pic);//该图片不存在的时候不显示删除按钮
                }
            }));

            // Same handling as the Page1 preview, applied to Page2 and its delete button.
            lbPic2.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic2.BackgroundImage = null;
                    lbPic2.Text = iDifferent;
                    btDeletePic2.Visible = false;
                }
                else
                {
                    if(selectedUuids.Count==1)
                        lbPic2.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(PagePic2Name));
                    lbPic2.Text = string.Empty;
                    btDeletePic2.Visible = selectedUuids.Count == 1 && aMCrownCommonKey.PicList != null && aMCrownCommonKey.PicList.Count > 0 && aCrownnewsPICs_2 != null && !String.IsNullOrEmpty(aCrownnewsPICs_2.Pic);//该图片不存在的时候不显示删除按钮
                }
            }));

            // Same handling as the Page1 preview, applied to Page3 and its delete button.
            lbPic3.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic3.BackgroundImage = null;
                    lbPic3.Text = iDifferent;
                   btDeletePic3.Visible = false;
                }
                else
                {
                    if(selectedUuids.Count==1)
                        lbPic3.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(PagePic3Name));
                    lbPic3.Text = string.Empty;
                    btDeletePic3.Visible = selectedUuids.Count == 1 && aMCrownCommonKey.PicList != null && aMCrownCommonKey.PicList.Count > 0 && aCrownnewsPICs_3 != null && !String.IsNullOrEmpty(aCrownnewsPICs_3.Pic);//该图片不存在的时候不显示删除按钮
                }}));
        
            // Device type comes from the first selected record only, with no difference check, so
            // a mixed selection still shows that one record's device type.
            MyControlDelegate.Control_Text(lbDeviceType, RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.DeviceTypeStr(aMCrownCommonKey.DeviceType));

            // The pause combo normally holds two entries, and a third entry with a null Value and
            // iDifferent text is added or removed here. The three-item checks keep it from being
            // added twice or removed when it is absent.
            cbPause.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
            {
                //是否暂停下拉框-------------begin----------------------------------
                if (isPauseDifferent && cbPause.Items.Count < 3)
                {
                    // The null Value marks this entry as "no common value" rather than a real
                    // pause setting.
                    cbPause.Items.Add(new MyItem() { Value = null, Text = iDifferent });
                }
                else if (!isPauseDifferent && cbPause.Items.Count == 3)
                {
                    //查找与最后一个不相同的item并移除
                    for (int i = 0; i < cbPause.Items.Count; i++)
                    {
                        // The iDifferent entry is found by its text, not by position, and the
                        // first match is removed.
                        MyItem item = cbPause.Items[i] as MyItem;
                        if (item.Text == iDifferent)
                        {
                            cbPause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }

                // The text is set after the item list is adjusted, so the iDifferent entry already
                // exists when it is displayed.
                if (isPauseDifferent)
                    MyControlDelegate.Control_Text(cbPause, iDifferent);
                else
                    MyControlDelegate.Control_Text(cbPause, RENNOTIA.Bll.ModelService.ExtraideaValue.PauseStr(IsPause));
                //是否暂停下拉框-------------end----------------------------------
            }));
        }

        /// <summary>
        /// Supplies cell values on demand. The row index is mapped to a uuid through
        /// extraIdeaIndexList, the DataRow is found in the cache or database, and the column's
        /// DataPropertyName picks which field or combined text becomes e.Value.
        /// </summary>
        private void myDGV_CommonKeywords_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The visibility change is queued and only applied if the index is in range by the
            // time it runs. Row 0 stays visible only when the grid has more than one row; any
            // other row is hidden. Example: RowCount 1 and row 0 gives hidden; RowCount 3 and row
            // 0 gives visible. No value is supplied for such a row.
            if (e.RowIndex >= myDGV_CommonKeywords.RowCount)//说明该行显示“编辑一条记录....."
            {
                myDGV_CommonKeywords.BeginInvoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    if (e.RowIndex < myDGV_CommonKeywords.RowCount)
                        myDGV_CommonKeywords.Rows[e.RowIndex].Visible = e.RowIndex == 0 ? myDGV_CommonKeywords.RowCount > 1 : false;
                }));
                return;
            }
            // A grid row that has no matching entry in the index list gets no value, so the cell
            // stays empty.
            if (e.RowIndex > BMobileCrownCommonKey.extraIdeaIndexList.Count - 1)
                return;

            //绑定每行数据    key是Extraideauuid；value是DataRow
            string Extraideauuid = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];
            // aRow stays null when the uuid is neither cached nor returned by the database.
            // Everything below is then skipped and the cell gets no value.
            DataRow aRow = null;
            // The restore and delete workers drop rows from this cache under its lock, so it is
            // read and filled here under the same lock.
            lock (BMobileCrownCommonKey.bindingDataKey)
            {
                if (Extraideauuid != null && BMobileCrownCommonKey.bindingDataKey.ContainsKey(Extraideauuid))
                {
                    aRow = BMobileCrownCommonKey.bindingDataKey[Extraideauuid];
                }
                else //没查查询到，直接在数据库里查找
                {
                    // The fallback query passes null and the single uuid, and only the first
                    // returned row is used.
                    DataTable dt = BMobileCrownCommonKey.GetTableALL(aDbkey, null, Extraideauuid);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        aRow = dt.Rows[0];
                    }
                    // When the key is absent, Add is called even if aRow is null. A later request
                    // for the same uuid then finds the key and reads the stored row instead of
                    // querying again.
                    if (!BMobileCrownCommonKey.bindingDataKey.Remove(Extraideauuid))//说明时没有这个key，直接投递
                    {
                        BMobileCrownCommonKey.bindingDataKey.Add(Extraideauuid, aRow);
                    }
                    else
                    {
                        BMobileCrownCommonKey.bindingDataKey[aRow["Extraideauuid"].ToString()] = aRow;
                    }
                }
            }

            // The column's DataPropertyName, not its Name, selects the field. CellFormatting and
            // CellMouseClick switch on Name instead (the C_ prefixed names).
            string cellName = myDGV_CommonKeywords.Columns[e.ColumnIndex].DataPropertyName;
            //如果数据源有表示名则赋值
            if (aRow != null)
            {
                // hasPic only affects the three page columns. It decides which subchain names
                // FomatePageCellValue places on each line.
                bool hasPic = false;

                #region 页面名称
                string pageNmae = string.Empty;
                string pageSubchain1 = string.Empty;
                string pageSubchain2 = string.Empty;
                string pageSubchain3 = string.Empty;
                string pageSubchain4 = string.Empty;
                string pageSubchain5 = string.Empty;
                string pageSubchain6 = string.Empty;
                string pageSubchain7 = string.Empty;
                string pageSubchain8 = string.Empty;

                switch (cellName)
                {
                    case "Page1Name":
                        hasPic = !String.IsNullOrEmpty(aRow["Page1Pic"].ToString());
                        pageNmae = aRow["Page1Name"].ToString();//第一行
                        pageSubchain1 = aRow["Page1Subchain1Name"].ToString();
                        pageSubchain2 = aRow["Page1Subchain2Name"].ToString();
                        pageSubchain3 = aRow["Page1Subchain3Name"].ToString();
                        pageSubchain4 = aRow["Page1Subchain4Name"].ToString();
                        pageSubchain5 = aRow["Page1Subchain5Name"].ToString();
                        pageSubchain6 = aRow["Page1Subchain6Name"].ToString();
                        pageSubchain7 = aRow["Page1Subchain7Name"].ToString();
                        pageSubchain8 = aRow["Page1Subchain8Name"].ToString();
                        // The page name and eight subchain names become one multi-line cell text.
                        // The layout depends on whether this page has a screenshot file name.
                        e.Value = FomatePageCellValue(hasPic, pageNmae, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                        break;
                    case "Page2Name":
                        hasPic = !String.IsNullOrEmpty(aRow["Page2Pic"].ToString());
                        pageNmae = aRow["Page2Name"].ToString();//第一行
                        pageSubchain1 = aRow["Page2Subchain1Name"].ToString();
                        pageSubchain2 = aRow["Page2Subchain2Name"].ToString();
                        pageSubchain3 = aRow["Page2Subchain3Name"].ToString();
                        pageSubchain4 = aRow["Page2Subchain4Name"].ToString();
                        pageSubchain5 = aRow["Page2Subchain5Name"].ToString();
                        pageSubchain6 = aRow["Page2Subchain6Name"].ToString();
                        pageSubchain7 = aRow["Page2Subchain7Name"].ToString();
                        pageSubchain8 = aRow["Page2Subchain8Name"].ToString();
                        e.Value = FomatePageCellValue(hasPic, pageNmae, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                        break;
                    case "Page3Name":
                        hasPic = !String.IsNullOrEmpty(aRow["Page3Pic"].ToString());
                        pageNmae = aRow["Page3Name"].ToString();//第一行
                        pageSubchain1 = aRow["Page3Subchain1Name"].ToString();
                        pageSubchain2 = aRow["Page3Subchain2Name"].ToString();
                        pageSubchain3 = aRow["Page3Subchain3Name"].ToString();
                        pageSubchain4 = aRow["Page3Subchain4Name"].ToString();
                        pageSubchain5 = aRow["Page3Subchain5Name"].ToString();
                        pageSubchain6 = aRow["Page3Subchain6Name"].ToString();
                        pageSubchain7 = aRow["Page3Subchain7Name"].ToString();
                        pageSubchain8 = aRow["Page3Subchain8Name"].ToString();
                        e.Value = FomatePageCellValue(hasPic, pageNmae, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                        break;
                    default:
                        // Any other column is copied as text when the row's table has a column of
                        // that name. Otherwise e.Value is left unset.
                        if (aRow.Table.Columns.Contains(cellName))
                            e.Value = aRow[cellName].ToString(); break;
                }
                #endregion

                //特殊列的显示方式
                MyDataGridViewTextAndImageCell headerCell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;//如果添加了图片的单元格在渲染的时候调用下面的属性可以控制初始哪些有图片哪些没有
                // This ShowImage flag controls which text-and-image cells draw their icon.
                // CellMouseClick only responds to clicks that fall inside that icon.
                if (headerCell != null)//文字加图片的单元格
                {
                    switch (cellName)
                    {
                        case "Status":
                            // The Status icon appears only when the status equals ErrorCode.审核未通过.
                            // Clicking it opens the tip dialog that shows AuditFailedReason.
                            headerCell.ShowImage = MyConvert.ToInt(e.Value) == (int)ErrorCode.审核未通过;
                            break;
                        case "ShadowStatus":
                            headerCell.ShowImage = string.Empty != e.Value.ToString();
                            break;
                        case "Page1Name":
                        case "Page2Name":
                        case "Page3Name":
                        case "Page1PicUrl":
                        case "Page2PicUrl":
                        case "Page3PicUrl":
                            // Page and picture URL icons are drawn only in a selected cell while
                            // exactly one row is selected, so editing is offered for single rows
                            // only.
                            headerCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && headerCell.Selected;
                            break;
                    }
                }
                else
                {
                    MyDataGridViewImageDropDownCell headerComBoboCell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (headerComBoboCell != null)
                    {
                        switch (cellName)
                        {
                            case "Pause":
                                // The pause drop-down icon follows the same single-selection rule
                                // as the page and URL cells.
                                headerComBoboCell.ShowImage = selectedUuids != null && selectedUuids.Count == 1 && headerComBoboCell.Selected;
                                break;
                        }
                    }
                }
            }

            if (aRow != null)
            {
                OnlineType tag = (OnlineType)RENNOTIA.Common.MyConvert.ToInt(aRow["Tag"]);
                // The row font is set from the row's Tag, with a style chosen per
                // tag.
                myDGV_CommonKeywords.Rows[e.RowIndex].DefaultCellStyle.Font = Melrorix.Windows.MyClass.Common.GetTreeViewFontStyle(tag);//改变状态显示形式
            }
        }
      
        //获取页面的单元格内容
        private string FomatePageCellValue(bool hasPic, string pageNmae, string pageSubchain1, string pageSubchain2, string pageSubchain3, string pageSubchain4, string pageSubchain5, string pageSubchain6, string pageSubchain7, string pageSubchain8)
        {
            // Builds three lines: the page name, then two lines of subchain names, with a space
            // after each non-empty name. With a screenshot, line two holds subchains 1–3 and line
            // three holds 4, 5 and 8, so 6 and 7 are not shown. Without one, line two holds 1–4
            // and line three holds 5–8. Example without a screenshot: name "Home" and subchains
            // A,"",B,C,D,"","",E give "Home", "A B C", "D E".
            String cellValue = string.Empty;
            if (hasPic)//根据自己的需求加不同的分隔符
            {
                // The last name on each line is followed by a line break or nothing, so no
                // trailing space is added there. An empty name still keeps its line break.
                cellValue = pageNmae + Environment.NewLine;//第一行
                cellValue = cellValue + pageSubchain1 + (string.IsNullOrEmpty(pageSubchain1) ? "" : " "); ;
                cellValue = cellValue + pageSubchain2 + (string.IsNullOrEmpty(pageSubchain2) ? "" : " ");
                cellValue = cellValue + pageSubchain3 + Environment.NewLine;
                cellValue = cellValue + pageSubchain4 + (string.IsNullOrEmpty(pageSubchain4) ? "" : " ");
                cellValue = cellValue + pageSubchain5 + (string.IsNullOrEmpty(pageSubchain5) ? "" : " ");
                cellValue = cellValue + pageSubchain8;
            }
            else
            {
                cellValue = pageNmae + Environment.NewLine;//第一行
                cellValue = cellValue + pageSubchain1 + (string.IsNullOrEmpty(pageSubchain1) ? "" : " "); ;
                cellValue = cellValue + pageSubchain2 + (string.IsNullOrEmpty(pageSubchain2) ? "" : " ");
                cellValue = cellValue + pageSubchain3 + (string.IsNullOrEmpty(pageSubchain3) ? "" : " ");
                cellValue = cellValue + pageSubchain4 + Environment.NewLine;
                cellValue = cellValue + pageSubchain5 + (string.IsNullOrEmpty(pageSubchain5) ? "" : " ");
                cellValue = cellValue + pageSubchain6 + (string.IsNullOrEmpty(pageSubchain6) ? "" : " ");
                cellValue = cellValue + pageSubchain7 + (string.IsNullOrEmpty(pageSubchain7) ? "" : " ");
                cellValue = cellValue + pageSubchain8;
            }
            return cellValue;
        }

        /// <summary>
        /// Turns raw cell values into icons, status text and pause text, and sets per-row
        /// appearance for the tag and local-error columns.
        /// </summary>
        private void myDGV_CommonKeywords_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null values are left untouched, so the grid's default formatting applies.
            if (e.Value == null)
            {
                return;
            }

            // Rows past the grid's current row count are not formatted.
            if (myDGV_CommonKeywords.Rows.Count < e.RowIndex)
            {
                return;
            }

            switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    {
                        // The value must be non-empty and match rex before it is read as an
                        // integer. Anything else shows the blank icon without marking
                        // FormattingApplied.
                        if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                        {
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            return;
                        }

                        // The tag number selects one of the grid icons. An unnamed tag value falls
                        // through to the error icon.
                        OnlineType a = (OnlineType)MyTools.MyToInt32(e.Value);
                        switch (a)
                        {
                            case OnlineType.服务器:
                                {
                                    e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                    // The cell styles are replaced here, in formatting, so a row's
                                    // look follows its tag each time the row is drawn.
                                    foreach (DataGridViewCell cell in myDGV_CommonKeywords.Rows[e.RowIndex].Cells)
                                    {
                                        cell.Style = new DataGridViewCellStyle();
                                    }
                                    // Each cell's Style is replaced with an empty style, which
                                    // drops any other per-cell settings, so the row's colour (the
                                    // LightCoral of a local error) shows. This also clears the gray
                                    // text and read-only state a row gets when tagged 删除, so a row
                                    // that goes back to 服务器 can be edited again.
                                    if (myDGV_CommonKeywords.Rows[e.RowIndex].ReadOnly)
                                    {
                                        myDGV_CommonKeywords.Rows[e.RowIndex].ReadOnly = false;
                                    }
                                }
                                break;
                            case OnlineType.新增:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                                break;
                            case OnlineType.修改:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                                break;
                            case OnlineType.删除:
                                {
                                    // A row tagged 删除 is greyed per cell and made read-only. The
                                    // per-cell grey overrides the row-level ForeColor set by the
                                    // local-state column.
                                    e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                                    foreach (DataGridViewCell cell in myDGV_CommonKeywords.Rows[e.RowIndex].Cells)
                                    {
                                        cell.Style = new DataGridViewCellStyle() { ForeColor = Color.Gray };

                                    }
                                    myDGV_CommonKeywords.Rows[e.RowIndex].ReadOnly = true;
                                }
                                break;
                            default:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                                break;
                        }
                        // FormattingApplied tells the grid the Image is final and needs no further
                        // conversion.
                        e.FormattingApplied = true;
                        break;
                    }
                case "C_LocalState":
                    {
                        if (string.IsNullOrEmpty(e.Value.ToString()) || !rex.IsMatch(e.Value.ToString()))
                        {
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            return;
                        }

                        // The tooltip is taken from the cell's stored value, because e.Value is
                        // replaced by an icon below.
                        ErrorCode a = (ErrorCode)MyTools.MyToInt32(e.Value);
                        DataGridViewCell cell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex];
                        cell.ToolTipText = ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(cell.Value));
                        switch (a)
                        {
                            case ErrorCode.无本地错:
                                // No local error resets the row text colour to WindowText, undoing
                                // an earlier LightCoral from a previous error.
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                myDGV_CommonKeywords.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                                break;
                            default:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                                // Any other error code colours the whole row's text LightCoral
                                // through the row's default style.
                                myDGV_CommonKeywords.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                                break;
                        }
                        e.FormattingApplied = true;
                        break;
                    }
                case "C_Status":
                case "C_ShadowStatus":
                    // Only a value equal to the empty string is left as is. Anything else is
                    // replaced by its status text, without setting FormattingApplied.
                    if (!e.Value.Equals(""))
                    {
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    }
                    break;
                case "C_Pause":
                    // A value that already equals one of the two configured display strings is
                    // left alone, so text that is already formatted is not converted again. Any
                    // other value is read as a bool and turned into pause text.
                    if (e.Value.ToString() != AppSetting.SuperCrownideaPauseTrueString && e.Value.ToString() != AppSetting.SuperCrownideaPauseFalseString)
                    {
                        e.Value = RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.PauseStr(MyConvert.ToBool(e.Value));
                        e.FormattingApplied = true;
                    }
                    break;
                case "C_Pic1"://显示页面截图
                case "C_Pic2"://显示页面截图
                case "C_Pic3"://显示页面截图
                    // The stored value is treated as a picture file name. It is resolved to a
                    // local path and loaded each time the cell is formatted.
                    e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                    break;
            }
        }

        /// <summary>
        /// 鼠标单击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">数据网格视图</param>
        private void myDGV_CommonKeywords_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have negative indexes and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            //如果是文本和图片,可显示状态试图对话框
            MyDataGridViewTextAndImageCell textandImageCell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            // Only a click that lands inside the drawn icon acts. Clicks elsewhere in the cell
            // fall through to the drop-down check below.
            if (textandImageCell != null && textandImageCell.Image != null)
            {
                MyTipDialog TipDialog = null;
                Point imgLocation = textandImageCell.ImageLocation;
                Rectangle imagRect = new System.Drawing.Rectangle(imgLocation, textandImageCell.Image.Size);
                // The mouse position is converted to the grid's client coordinates, so the
                // comparison only matches if ImageLocation is in those same coordinates.
                Point mousePosition = myDGV_CommonKeywords.PointToClient(Control.MousePosition);
                if (imagRect.Contains(mousePosition))
                {
                    // The uuid is looked up by row index in the same index list that
                    // CellValueNeeded uses.
                    String Extraideauuid = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];

                    switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Pic1Url":
                        case "C_Pic2Url":
                        case "C_Pic3Url":
                            // The clicked cell is made current and editing starts with its text
                            // selected, so the URL can be typed over at once.
                            myDGV_CommonKeywords.CurrentCell = textandImageCell;
                            myDGV_CommonKeywords.BeginEdit(true);
                            break;
                        case "C_Page1":
                            // Page editing needs the row in the cache and is refused for rows
                            // tagged 删除, in line with the read-only state CellFormatting gives
                            // such rows.
                            if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(Extraideauuid))
                            {
                                DataRow aDataRow = BMobileCrownCommonKey.bindingDataKey[Extraideauuid];
                                OnlineType tag_OnlineType = (OnlineType)MyConvert.ToShort(aDataRow["Tag"]);
                                if (tag_OnlineType == OnlineType.删除)//删除也不可以修改
                                    break;
                                ModifyPage(MobileCrownCommonKeyPageType.Page1);
                            }
                            break;
                        case "C_Page2":
                            if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(Extraideauuid))
                            {
                                DataRow aDataRow = BMobileCrownCommonKey.bindingDataKey[Extraideauuid];
                                OnlineType tag_OnlineType = (OnlineType)MyConvert.ToShort(aDataRow["Tag"]);
                                if (tag_OnlineType == OnlineType.删除)//删除也不可以修改
                                    break;
                                ModifyPage(MobileCrownCommonKeyPageType.Page2);
                            }
                            break;
                        case "C_Page3":
                            if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(Extraideauuid))
                            {
                                DataRow aDataRow = BMobileCrownCommonKey.bindingDataKey[Extraideauuid];
                                OnlineType tag_OnlineType = (OnlineType)MyConvert.ToShort(aDataRow["Tag"]);
                                if (tag_OnlineType == OnlineType.删除)//删除也不可以修改
                                    break;
                                ModifyPage(MobileCrownCommonKeyPageType.Page3);
                            }
                            break;
                        case "C_ShadowStatus":
                            // The shadow record is loaded by uuid and shown in a modal preview,
                            // which blocks until the user closes it.
                            MCrownCommonKey aMMobileCrownCommonKeyPreview = BMobileCrownCommonKey.GetMobileCrownCommonKeyShadowByUuid(aDbkey,Extraideauuid);
                            Melrorix.Windows.MyControl.MyMobileCrownCommonKeyPreview win = new Melrorix.Windows.MyControl.MyMobileCrownCommonKeyPreview(aMMobileCrownCommonKeyPreview);
                            win.ShowDialog();
                            break;
                        case "C_Status":
                            // Shows the audit failure reason from the cached row at the mouse
                            // position. The return skips the drop-down check, which this cell does
                            // not need.
                            TipDialog = new MyTipDialog("审核未通过",
                        BMobileCrownCommonKey.bindingDataKey[Extraideauuid]
                        ["AuditFailedReason"].ToString());
                            TipDialog.Show(Control.MousePosition); return;
                    }
                }//end,判断点额区域是否在图片Rect
            }
            // Drop-down cells start editing on the pause column when the click lands on their
            // icon, in the same way as the URL columns.
            MyDataGridViewImageDropDownCell comBoBoCell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (comBoBoCell != null)
            {
                Point imgLocation = comBoBoCell.ImageLocation;
                Rectangle imagRect = new System.Drawing.Rectangle(imgLocation, comBoBoCell.Image.Size);
                Point mousePosition = myDGV_CommonKeywords.PointToClient(Control.MousePosition);
                if (imagRect.Contains(mousePosition))
                {
                    string Extraideauuid = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];

                    switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].Name)
                    {
                        case "C_Pause":
                            myDGV_CommonKeywords.CurrentCell = comBoBoCell;
                            myDGV_CommonKeywords.BeginEdit(true);
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Runs on every selection change: it clears the shared selection list, updates the count
        /// label and refreshes the edit area and buttons.
        /// </summary>
        private void myDGV_CommonKeywords_SelectionChanged(object sender, EventArgs e)
        {
            if (selectedUuids == null)
                selectedUuids = new List<string>();
            // The list is cleared here and refilled by SetTableEditAreaAfterSelectChange. The
            // count label then shows selected rows over the total in the index list, for example
            // "3/120".
            selectedUuids.Clear();
            //计算选中个数
            lbCount.Text = myDGV_CommonKeywords.Rows.GetRowCount(DataGridViewElementStates.Selected) +
                "/" + BMobileCrownCommonKey.extraIdeaIndexList.Count;

            // When MultiSelected is set, the refresh runs inside a modal progress dialog, since
            // comparing values across a large selection can take time.
            if (MultiSelected)
            {
                //调用进度框
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    //设置表编辑区域的值
                    SetTableEditAreaAfterSelectChange();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                //设置表编辑区域的值
                SetTableEditAreaAfterSelectChange();
                // The buttons are updated after the edit area in both branches, so they see the
                // refreshed selectedUuids.
                UpdateButtonState();
            }
            // The flag is cleared after every change, so only the first selection change after it
            // is set uses the progress dialog.
            MultiSelected = false;
        }
    }
}
