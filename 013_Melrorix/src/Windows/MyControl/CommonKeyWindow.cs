/*
 * Supplies and formats the cells of a virtual-mode grid and refreshes the edit panel beside it
 * when the selection changes. Each row index is looked up in
 * BMobileCrownCommonKey.extraIdeaIndexList to get a key, and the row is read from the shared
 * bindingDataKey cache, which is filled from the database on a miss. FillPageCellValue turns that
 * row into display text and image flags. The formatting handler then maps the raw values to icons,
 * fonts, colours and strings. SetTableEditAreaAfterSelectChange stores the selected keys in
 * selectedUuids, which FillPageCellValue later reads to decide which cells show an image.
 */
namespace Melrorix.Windows.MyControl
{
    using Newtonsoft.Json;
    using Melrorix.Framework;
    using Melrorix.Language;
    using Melrorix.MyControl;
    using Melrorix.Present.ViewInterface;
    using Melrorix.Windows;
    using Melrorix.Windows.MyClass;
    using Melrorix.Windows.Properties;
    using RENNOTIA.Bll;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
    using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
    using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;

    public partial class CommonKeyWindow : UserControl, IMobileCrownCommonKeyListView, IMyMobileCrownCommonKeyword
    {
        /// <summary>
        /// Chooses e.Value from the column's DataPropertyName. Each of the three page columns reads
        /// its own Pic, Name and eight Subchain columns into the ref variables, then joins them
        /// with FomatePageCellValue. Any other column copies its value, but only if the row's table
        /// has that column; otherwise e.Value stays as it was. A second switch then sets the cell's
        /// image flag.
        /// </summary>
        private void FillPageCellValue(ref bool hasPic, ref string pageName, ref string pageSubchain1, ref string pageSubchain2,
            ref string pageSubchain3, ref string pageSubchain4, ref string pageSubchain5, ref string pageSubchain6, ref string pageSubchain7,
            ref string pageSubchain8, DataRow row, Melrorix.MyControl.MyDataGridViewTextAndImageCell textImageCell, DataGridViewCellValueEventArgs e)
        {
            string propName = this.myDGV_CommonKey.Columns[e.ColumnIndex].DataPropertyName;
            switch (propName)
            {
                case "Page1Name":
                    // hasPic only tests whether the page's Pic text is non-empty, and it selects
                    // the three-line layout in FomatePageCellValue instead of the two-line one.
                    hasPic = !string.IsNullOrEmpty(row["Page1Pic"].ToString());
                    pageName = row["Page1Name"].ToString();
                    pageSubchain1 = row["Page1Subchain1Name"].ToString();
                    pageSubchain2 = row["Page1Subchain2Name"].ToString();
                    pageSubchain3 = row["Page1Subchain3Name"].ToString();
                    pageSubchain4 = row["Page1Subchain4Name"].ToString();
                    pageSubchain5 = row["Page1Subchain5Name"].ToString();
                    pageSubchain6 = row["Page1Subchain6Name"].ToString();
                    pageSubchain7 = row["Page1Subchain7Name"].ToString();
                    pageSubchain8 = row["Page1Subchain8Name"].ToString();
                    e.Value = this.FomatePageCellValue(hasPic, pageName, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                    break;

                case "Page2Name":
                    hasPic = !string.IsNullOrEmpty(row["Page2Pic"].ToString());
                    pageName = row["Page2Name"].ToString();
                    pageSubchain1 = row["Page2Subchain1Name"].ToString();
                    pageSubchain2 = row["Page2Subchain2Name"].ToString();
                    pageSubchain3 = row["Page2Subchain3Name"].ToString();
                    pageSubchain4 = row["Page2Subchain4Name"].ToString();
                    pageSubchain5 = row["Page2Subchain5Name"].ToString();
                    pageSubchain6 = row["Page2Subchain6Name"].ToString();
                    pageSubchain7 = row["Page2Subchain7Name"].ToString();
                    pageSubchain8 = row["Page2Subchain8Name"].ToString();
                    e.Value = this.FomatePageCellValue(hasPic, pageName, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                    break;

                case "Page3Name":
                    hasPic = !string.IsNullOrEmpty(row["Page3Pic"].ToString());
                    pageName = row["Page3Name"].ToString();
                    pageSubchain1 = row["Page3Subchain1Name"].ToString();
                    pageSubchain2 = row["Page3Subchain2Name"].ToString();
                    pageSubchain3 = row["Page3Subchain3Name"].ToString();
                    pageSubchain4 = row["Page3Subchain4Name"].ToString();
                    pageSubchain5 = row["Page3Subchain5Name"].ToString();
                    pageSubchain6 = row["Page3Subchain6Name"].ToString();
                    pageSubchain7 = row["Page3Subchain7Name"].ToString();
                    pageSubchain8 = row["Page3Subchain8Name"].ToString();
                    e.Value = this.FomatePageCellValue(hasPic, pageName, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
                    break;

                default:
                    // Checking the column first matters because the DataRow indexer throws for a
                    // column name the table does not have.
                    if (row.Table.Columns.Contains(propName))
                    {
                        e.Value = row[propName].ToString();
                    }
                    break;
            }
            // A null textImageCell means the cell is not a text-and-image cell, so only the image
            // drop-down cell type is tried below.
            if (textImageCell != null)
            {
                switch (propName)
                {
                    case "Status":
                        // The image is shown only when the converted status equals 94 exactly; no
                        // other value shows it.
                        textImageCell.ShowImage = MyConvert.ToInt(e.Value) == 94;
                        break;

                    case "ShadowStatus":
                        {
                            // The image is shown whenever the plain status text is non-empty. This
                            // test runs before the value is extended below.
                            textImageCell.ShowImage = string.Empty != e.Value.ToString();
                            OnlineType tag = (OnlineType)MyConvert.ToInt(row["Tag"]);
                            // This builds the "status_shadowTag" form that the C_ShadowStatus
                            // formatting splits apart. For example, status "2" with ShadowTag "3"
                            // gives "2_3". Rows whose Tag is Delete, and rows with an empty
                            // status, keep the plain value.
                            if (!string.IsNullOrEmpty(row[propName].ToString()) && tag != OnlineType.Delete)
                            {
                                e.Value = row[propName].ToString() + "_" + row["ShadowTag"].ToString();
                            }
                            break;
                        }

                    case "Page1Name":
                    case "Page2Name":
                    case "Page3Name":
                    case "Page1PicUrl":
                    case "Page2PicUrl":
                    case "Page3PicUrl":
                    case "GroupCount":
                        // Picture, link and group cells show their image only on the selected
                        // cell, and only when exactly one row is selected. selectedUuids changes
                        // only in SetTableEditAreaAfterSelectChange, so these flags follow the
                        // last selection refresh.
                        textImageCell.ShowImage = this.selectedUuids != null && this.selectedUuids.Count == 1 && textImageCell.Selected;
                        break;
                }
            }
            else
            {
                // Only the Pause column of this cell type gets the same single-selection image
                // rule.
                Melrorix.MyControl.MyDataGridViewImageDropDownCell cell = this.myDGV_CommonKey[e.ColumnIndex, e.RowIndex] as Melrorix.MyControl.MyDataGridViewImageDropDownCell;
                if (cell != null)
                {
                    switch (propName)
                    {
                        case "Pause":
                            cell.ShowImage = (this.selectedUuids != null) && (this.selectedUuids.Count == 1) && cell.Selected;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a two-line layout after the page name: subchains 1 to 4 on one line and 5 to 8 on
        /// the next. An empty part adds no space. For example, "A", "x", "", "y", "z", "p", "", "",
        /// "q" gives "A", then "x y z", then "p q". Parts 4 and 8 never get a trailing space.
        /// </summary>
        private static string GetPageSubchainValue(string pageName, string pageSubchain1,
            string pageSubchain2, string pageSubchain3, string pageSubchain4, string pageSubchain5, string pageSubchain6, string pageSubchain7, string pageSubchain8)
        {
            string value = pageName + Environment.NewLine;
            value += pageSubchain1 + (string.IsNullOrEmpty(pageSubchain1) ? "" : " ");
            value += pageSubchain2 + (string.IsNullOrEmpty(pageSubchain2) ? "" : " ");
            value += pageSubchain3 + (string.IsNullOrEmpty(pageSubchain3) ? "" : " ");
            value += pageSubchain4 + Environment.NewLine;
            value += pageSubchain5 + (string.IsNullOrEmpty(pageSubchain5) ? "" : " ");
            value += pageSubchain6 + (string.IsNullOrEmpty(pageSubchain6) ? "" : " ");
            value += pageSubchain7 + (string.IsNullOrEmpty(pageSubchain7) ? "" : " ");
            return (value + pageSubchain8);
        }

        /// <summary>
        /// Appends pageSubchain5 to value, followed by a space only when the part is non-empty.
        /// </summary>
        private static string GetValueAddPageSubchain5(string pageSubchain5, string value)
        {
            value += pageSubchain5 + (string.IsNullOrEmpty(pageSubchain5) ? "" : " ");
            return value;
        }

        /// <summary>
        /// Turns raw cell values into what the user sees, chosen by column Name. Several branches
        /// also change the style or read-only state of the whole row, as a side effect of
        /// formatting one cell.
        /// </summary>
        private void myDGV_CommonKeywords_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                if (this.myDGV_CommonKey.Rows.Count < e.RowIndex)
                {
                    return;
                }
                switch (this.myDGV_CommonKey.Columns[e.ColumnIndex].Name)
                {
                    case "C_Img":
                        // Empty values, or values that this.rex does not match, show the "none"
                        // image without setting FormattingApplied.
                        if (string.IsNullOrEmpty(e.Value.ToString()) || !this.rex.IsMatch(e.Value.ToString()))
                        {
                            e.Value = Resources.gridview_none;
                        }
                        else
                        {
                            // The numeric code picks an icon: 1 gives the add image and 2 the
                            // update image. Codes 0 and 3 also restyle the whole row.
                            switch (((int)MyTools.MyToInt32(e.Value)))
                            {
                                case 0:
                                    e.Value = Resources.gridview_none;
                                    // Code 0 clears every cell style so the row default colours
                                    // apply, and makes the row editable again. This undoes what code 3 does.
                                    foreach (DataGridViewCell cell in this.myDGV_CommonKey.Rows[e.RowIndex].Cells)
                                    {
                                        cell.Style = new DataGridViewCellStyle();
                                    }
                                    if (this.myDGV_CommonKey.Rows[e.RowIndex].ReadOnly)
                                    {
                                        this.myDGV_CommonKey.Rows[e.RowIndex].ReadOnly = false;
                                    }
                                    break;

                                case 1:
                                    e.Value = Resources.gridview_add;
                                    break;

                                case 2:
                                    e.Value = Resources.gridview_update;
                                    break;

                                case 3:
                                    e.Value = Resources.gridview_delete;
                                    // Code 3 greys every cell and makes the row read-only. This
                                    // lasts until a later format of the same row sees code 0.
                                    foreach (DataGridViewCell cell2 in this.myDGV_CommonKey.Rows[e.RowIndex].Cells)
                                    {
                                        cell2.Style = new DataGridViewCellStyle { ForeColor = Color.Gray };
                                    }
                                    this.myDGV_CommonKey.Rows[e.RowIndex].ReadOnly = true;
                                    break;

                                // Any number outside 0 to 3 shows the error image.
                                default:
                                    e.Value = Resources.gridview_error;
                                    break;
                            }
                            e.FormattingApplied = true;
                        }
                        break;

                    case "C_LocalState":
                        if (string.IsNullOrEmpty(e.Value.ToString()) || !this.rex.IsMatch(e.Value.ToString()))
                        {
                            e.Value = Resources.gridview_none;
                        }
                        else
                        {
                            // The tooltip text comes from the error message lookup for the cell's
                            // value. Code 0 shows no icon and the normal text colour. Any other
                            // code shows the error image and colours the whole row's text
                            // LightCoral through DefaultCellStyle.
                            int errorCode = MyTools.MyToInt32(e.Value);
                            DataGridViewCell cell3 = this.myDGV_CommonKey[e.ColumnIndex, e.RowIndex];
                            cell3.ToolTipText = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage((ErrorCode)MyTools.MyToInt32(cell3.Value));
                            if (errorCode == 0)
                            {
                                e.Value = Resources.gridview_none;
                                this.myDGV_CommonKey.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                            }
                            else
                            {
                                e.Value = Resources.gridview_error;
                                this.myDGV_CommonKey.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.LightCoral;
                            }
                        }
                        break;

                    case "C_Status":
                        // A non-empty status is replaced by its display text. Empty values pass
                        // through unchanged.
                        if (!e.Value.Equals(""))
                        {
                            e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                        }
                        break;

                    case "C_ShadowStatus":
                        if (!e.Value.Equals(""))
                        {
                            // The value arrives in FillPageCellValue's "status_shadowTag" form.
                            // For example, "2_3" shows the status text for "2" and, because the
                            // tag is 3, a strike-through font. Any other tag shows the regular
                            // font.
                            string[] arr = e.Value.ToString().Split(new char[] { '_' });
                            if (arr.Length > 0)
                            {
                                // An empty first or second part returns at once, before
                                // FormattingApplied is set.
                                if (string.IsNullOrEmpty(arr[0]))
                                {
                                    return;
                                }
                                e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(arr[0]);
                            }
                            if (arr.Length > 1)
                            {
                                if (string.IsNullOrEmpty(arr[1]))
                                {
                                    return;
                                }
                                // The part after the underscore must be integer text, because
                                // int.Parse throws on anything else.
                                int erro = int.Parse(arr[1]);
                                // The cell's Style is replaced, not edited, so any other style set
                                // on this cell earlier is dropped.
                                this.myDGV_CommonKey["C_ShadowStatus", e.RowIndex].Style = new DataGridViewCellStyle { Font = (erro == 3) ? MyFont.Strike : MyFont.Regular };
                            }
                            e.FormattingApplied = true;
                        }
                        break;

                    case "C_Pause":
                        // Values already equal to either display string are left as they are. Only
                        // raw values go through ToBool and PauseStr.
                        if ((e.Value.ToString() != AppSetting.SuperCrownideaPauseTrueString) && (e.Value.ToString() != AppSetting.SuperCrownideaPauseFalseString))
                        {
                            e.Value = RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.PauseStr(RENNOTIA.Common.MyConvert.ToBool(e.Value));
                            e.FormattingApplied = true;
                        }
                        break;

                    case "C_Pic1":
                    case "C_Pic2":
                    case "C_Pic3":
                        // The stored value is treated as a picture path: it is resolved to a local
                        // path and loaded as the image shown.
                        e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                        break;

                    case "C_GroupCount":
                        // The count comes from the cell's stored Value, not from e.Value, and the
                        // fixed suffix is appended to it.
                        e.Value = $"{this.myDGV_CommonKey["C_GroupCount", e.RowIndex].Value}个推广组";
                        e.FormattingApplied = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Virtual-mode handler: the grid calls it for every visible cell. It finds the row's data
        /// by index, using the shared cache when it can.
        /// </summary>
        private void myDGV_CommonKeywords_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Nothing is supplied for an index at or past RowCount. A call posted to the grid's
            // thread checks again later. If the row exists by then, it stays visible only when it
            // is row 0 and the grid has more than one row.
            if (e.RowIndex >= this.myDGV_CommonKey.RowCount)
            {
                this.myDGV_CommonKey.BeginInvoke((MyDelegate)delegate {
                    if (e.RowIndex < this.myDGV_CommonKey.RowCount)
                    {
                        this.myDGV_CommonKey.Rows[e.RowIndex].Visible = e.RowIndex == 0 && this.myDGV_CommonKey.RowCount > 1;
                    }
                });
            }
            else if (e.RowIndex <= (BMobileCrownCommonKey.extraIdeaIndexList.Count - 1))
            {
                // Indices past the end of extraIdeaIndexList fall through the else-if and get no
                // value.
                DataRow row = null;
                string key = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];
                // The restore and delete workers drop rows from this cache under its lock, so it is
                // read and filled here under the same lock.
                lock (BMobileCrownCommonKey.bindingDataKey)
                {
                    // On a cache hit, the row is taken as stored, and that may be null.
                    if ((key != null) && BMobileCrownCommonKey.bindingDataKey.ContainsKey(key))
                    {
                        row = BMobileCrownCommonKey.bindingDataKey[key];
                    }
                    else
                    {
                        // On a miss, a table filtered to this one key is loaded. A null or empty
                        // table leaves row null.
                        DataTable dt = BMobileCrownCommonKey.GetTableALL(this.aDbkey, null, new string[] { key });
                        if ((dt != null) && (dt.Rows.Count > 0))
                        {
                            row = dt.Rows[0];
                        }
                        // On this path the key is known to be absent, so Remove returns false and
                        // the row is added. A null row is cached too, so later requests for that
                        // key hit the cache and yield no row instead of querying again.
                        if (!BMobileCrownCommonKey.bindingDataKey.Remove(key))
                        {
                            BMobileCrownCommonKey.bindingDataKey.Add(key, row);
                        }
                        else
                        {
                            BMobileCrownCommonKey.bindingDataKey[row["Extraideauuid"].ToString()] = row;
                        }
                    }
                }
                string bindingPropName = this.myDGV_CommonKey.Columns[e.ColumnIndex].DataPropertyName;
                if (row != null)
                {
                    bool flag = false;
                    string pageName = string.Empty;
                    string pageSubchain1 = string.Empty;
                    string pageSubchain2 = string.Empty;
                    string pageSubchain3 = string.Empty;
                    string pageSubchain4 = string.Empty;
                    string pageSubchain5 = string.Empty;
                    string pageSubchain6 = string.Empty;
                    string pageSubchain7 = string.Empty;
                    string pageSubchain8 = string.Empty;
                    // The raw column value is copied first. FillPageCellValue then replaces it for
                    // the page columns and sets the image flags.
                    if (row.Table.Columns.Contains(bindingPropName))
                    {
                        e.Value = row[bindingPropName].ToString();
                    }
                    this.FillPageCellValue(ref flag, ref pageName, ref pageSubchain1, ref pageSubchain2, ref pageSubchain3,
                        ref pageSubchain4, ref pageSubchain5, ref pageSubchain6, ref pageSubchain7, ref pageSubchain8, row,
                        this.myDGV_CommonKey[e.ColumnIndex, e.RowIndex] as Melrorix.MyControl.MyDataGridViewTextAndImageCell, e);
                }
                if (row != null)
                {
                    // The row's Tag picks the font for the whole row through GetTreeViewFontStyle.
                    OnlineType status = (OnlineType)MyConvert.ToInt(row["Tag"]);
                    this.myDGV_CommonKey.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(status);
                }
            }
        }

        /// <summary>
        /// With a picture, three lines follow the page name: subchains 1 to 3, then 4, 5 and 8,
        /// while 6 and 7 are not shown. For example, "A", "x", "", "y", "z", "p", "", "", "q" gives
        /// "A", then "x y", then "z p q". Without a picture, GetPageSubchainValue's two-line layout
        /// is used.
        /// </summary>
        private string FomatePageCellValue(bool hasPic, string pageName, string pageSubchain1, string pageSubchain2, string pageSubchain3, string pageSubchain4,
            string pageSubchain5, string pageSubchain6, string pageSubchain7, string pageSubchain8)
        {
            string value = string.Empty;
            if (hasPic)
            {
                value = pageName + Environment.NewLine;
                value += pageSubchain1 + (string.IsNullOrEmpty(pageSubchain1) ? "" : " ");
                value += pageSubchain2 + (string.IsNullOrEmpty(pageSubchain2) ? "" : " ");
                value += pageSubchain3 + Environment.NewLine;
                value += pageSubchain4 + (string.IsNullOrEmpty(pageSubchain4) ? "" : " ");
                value = GetValueAddPageSubchain5(pageSubchain5, value);
                value += pageSubchain8;
            }
            else
            {
                value = GetPageSubchainValue(pageName, pageSubchain1, pageSubchain2, pageSubchain3, pageSubchain4, pageSubchain5, pageSubchain6, pageSubchain7, pageSubchain8);
            }
            return value;
        }

        /// <summary>
        /// Refreshes the edit panel for the current grid selection. With one row selected it shows
        /// that row's values. With several, any field whose values differ across the selection
        /// shows IDifferent.
        /// </summary>
        public void SetTableEditAreaAfterSelectChange()
        {
            // Stores the new selection in the shared field that FillPageCellValue and the posted
            // calls below read.
            selectedUuids = getExtraideauuids();
            // With nothing selected, the panel keeps whatever it showed before.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            bool isPage1PicUrlDifferent = false;
            bool isPage2PicUrlDifferent = false;
            bool isPage3PicUrlDifferent = false;
            bool isPauseDifferent = false;
            bool isStatusDifferent = false;
            string page1Pic = string.Empty;
            string page1PicUrl = string.Empty;
            string page2Pic = string.Empty;
            string page2PicUrl = string.Empty;
            string page3Pic = string.Empty;
            string page3PicUrl = string.Empty;
            string deviceType = string.Empty;
            bool pause = false;
            OnlineType status = OnlineType.None;
            StatusAll valiStatus = StatusAll.Available;
            // The first selected key found in the cache supplies the starting values, and the loop
            // stops there.
            foreach (string uuid in selectedUuids)
            {
                if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(uuid))
                {
                    DataRow row = BMobileCrownCommonKey.bindingDataKey[uuid];
                    page1Pic = row["Page1Pic"].ToString();
                    page1PicUrl = row["Page1PicUrl"].ToString();
                    page2Pic = row["Page2Pic"].ToString();
                    page2PicUrl = row["Page2PicUrl"].ToString();
                    page3Pic = row["Page3Pic"].ToString();
                    page3PicUrl = row["Page3PicUrl"].ToString();
                    pause = MyConvert.ToBool(row["Pause"]);
                    status = (OnlineType)MyConvert.ToShort(row["Tag"]);
                    valiStatus = (StatusAll)MyConvert.ToShort(row["Status"]);
                    deviceType = row["DeviceType"].ToString();
                    break;
                }
            }
            MCrownCommonKeyPic pic1 = null;
            MCrownCommonKeyPic pic2 = null;
            MCrownCommonKeyPic pic3 = null;
            // The database record of the first selected key then overwrites pause, tag, status and
            // device type. This holds whatever the cache loop found.
            MCrownCommonKey crownCommonKey = BMobileCrownCommonKey.GetExtraideaByID(aDbkey, selectedUuids[0]);
            pause = crownCommonKey.Pause;
            status = crownCommonKey.Tag;
            valiStatus = crownCommonKey.Status;
            deviceType = crownCommonKey.DeviceType.ToString();

            // The picture fields are replaced only when PicList exists. Otherwise the values from
            // the cache loop remain. A missing picture type gives empty strings.
            if (crownCommonKey.PicList != null)
            {
                pic1 = crownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Normal);
                page1Pic = pic1 == null ? string.Empty : pic1.Pic;
                page1PicUrl = pic1 == null ? string.Empty : pic1.PicUrl;
                pic2 = crownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.RedirectWord);
                page2Pic = pic2 == null ? string.Empty : pic2.Pic;
                page2PicUrl = pic2 == null ? string.Empty : pic2.PicUrl;
                pic3 = crownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.RedirectPic);
                page3Pic = pic3 == null ? string.Empty : pic3.Pic;
                page3PicUrl = pic3 == null ? string.Empty : pic3.PicUrl;
            }

            // Only a multi-selection checks whether other selected records hold a different
            // picture URL, pause or status than the first. For a single row, all five flags stay
            // false.
            if (selectedUuids.Count > 1)
            {
                isPage1PicUrlDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey, ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), page1PicUrl, 0, selectedUuids);
                isPage2PicUrlDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey, ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), page2PicUrl, 1, selectedUuids);
                isPage3PicUrlDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey, ColumnName.ECrownCommonKeyPic.PicUrl.ToString(), page3PicUrl, 2, selectedUuids);
                isPauseDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey, ColumnName.ECrownCommonKey.Pause.ToString(), MyTools.MyToInt32(pause).ToString(), 1, selectedUuids);
                isStatusDifferent = BMobileCrownCommonKey.isHaveOtherValue(aDbkey, ColumnName.ECrownCommonKey.Status.ToString(), MyTools.MyToInt32(valiStatus).ToString(), 1, selectedUuids);
            }

            // Each field shows IDifferent when its flag is set, and otherwise the first record's
            // value.
            MyControlDelegate.Control_Text(lbStatus, isStatusDifferent ? IDifferent : RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.StatusStr(status, MyTools.MyToInt32(valiStatus)));
            MyControlDelegate.Control_Text(tbPic1Url, isPage1PicUrlDifferent ? IDifferent : page1PicUrl);
            MyControlDelegate.Control_Text(tbPic2Url, isPage2PicUrlDifferent ? IDifferent : page2PicUrl);
            MyControlDelegate.Control_Text(tbPic3Url, isPage3PicUrlDifferent ? IDifferent : page3PicUrl);
            MyControlDelegate.Control_Text(lbDeviceType, RENNOTIA.Bll.ModelService.MobileCrownCommonKeyValue.DeviceTypeStr(MyTools.MyToInt32(deviceType)));
            // The group button shows IDifferent for a multi-selection, and otherwise the group
            // count with the fixed suffix.
            MyControlDelegate.Control_Text(btBind, selectedUuids.Count > 1 ? IDifferent : crownCommonKey.GroupCount + "个推广组");

            // A redirect link is enabled only when its URL box holds one concrete, non-blank
            // value.
            MyControlDelegate.Control_Enabled(lb_Pic1UrlRedirect, tbPic1Url.Text != IDifferent && !string.IsNullOrEmpty(tbPic1Url.Text.Trim()));
            MyControlDelegate.Control_Enabled(lb_Pic2UrlRedirect, tbPic2Url.Text != IDifferent && !string.IsNullOrEmpty(tbPic2Url.Text.Trim()));
            MyControlDelegate.Control_Enabled(lb_Pic3UrlRedirect, tbPic3Url.Text != IDifferent && !string.IsNullOrEmpty(tbPic3Url.Text.Trim()));

            // The calls posted below run later on each control's thread. They read the
            // selectedUuids field when they run, so they see any newer selection stored by then.
            btBind.BeginInvoke((MyDelegate)delegate
            {
                btBind.Enabled = selectedUuids.Count == 1;
            });

            lbPic1.BeginInvoke((MyDelegate)delegate
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic1.BackgroundImage = null;
                    lbPic1.Text = IDifferent;
                    btDeletePic1.Visible = false;
                }
                else
                {
                    if (selectedUuids.Count == 1)
                    {
                        lbPic1.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(page1Pic));
                    }
                    lbPic1.Text = string.Empty;
                    // The delete button appears only for a single selection whose record has a
                    // picture of this type with a non-empty Pic.
                    btDeletePic1.Visible = selectedUuids.Count == 1 &&
                                            crownCommonKey.PicList != null &&
                                            crownCommonKey.PicList.Count > 0 &&
                                            pic1 != null &&
                                            !string.IsNullOrEmpty(pic1.Pic);
                }
            });
            lbPic2.BeginInvoke((MyDelegate)delegate
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic2.BackgroundImage = null;
                    lbPic2.Text = IDifferent;
                    btDeletePic2.Visible = false;
                }
                else
                {
                    if (selectedUuids.Count == 1)
                    {
                        lbPic2.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(page2Pic));
                    }
                    lbPic2.Text = string.Empty;
                    btDeletePic2.Visible = selectedUuids.Count == 1 &&
                                            crownCommonKey.PicList != null &&
                                            crownCommonKey.PicList.Count > 0 &&
                                            pic2 != null &&
                                            !string.IsNullOrEmpty(pic2.Pic);
                }
            });
            lbPic3.BeginInvoke((MyDelegate)delegate
            {
                if (selectedUuids.Count > 1)
                {
                    lbPic3.BackgroundImage = null;
                    lbPic3.Text = IDifferent;
                    btDeletePic3.Visible = false;
                }
                else
                {
                    if (selectedUuids.Count == 1)
                    {
                        lbPic3.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(page3Pic));
                    }
                    lbPic3.Text = string.Empty;
                    btDeletePic3.Visible = selectedUuids.Count == 1 &&
                                            crownCommonKey.PicList != null &&
                                            crownCommonKey.PicList.Count > 0 &&
                                            pic3 != null &&
                                            !string.IsNullOrEmpty(pic3.Pic);
                }
            });

            cbPause.BeginInvoke((MyDelegate)delegate
            {
                // The extra IDifferent item is added only while pause values differ. A count of
                // three is taken to mean that item is present, and it is removed once the values
                // agree again.
                if (isPauseDifferent && cbPause.Items.Count < 3)
                {
                    cbPause.Items.Add(new MyItem() { Value = -1, Text = IDifferent });
                }
                else if (!isPauseDifferent && cbPause.Items.Count == 3)
                {
                    for (int i = 0; i < cbPause.Items.Count; i++)
                    {
                        if ((cbPause.Items[i] as MyItem).Text == IDifferent)
                        {
                            cbPause.Items.RemoveAt(i);
                            break;
                        }
                    }
                }
                // The combo text is set after the item list has been adjusted, so IDifferent can
                // be shown as an existing item.
                MyControlDelegate.Control_Text(cbPause, isPauseDifferent ? IDifferent : RENNOTIA.Bll.ModelService.ExtraideaValue.PauseStr(pause));
            });
        }

    }
}
