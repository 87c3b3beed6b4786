/*
 * Edits a set of selected extraidea records and shows them in a virtual-mode grid whose cells are
 * filled on demand. The batch methods UpdateSubchainName, UpdateSubchainUrl, UpdatePicUrl and
 * UpdatePause all work the same way. Each reloads the records named by selectedUuids under aDbkey,
 * changes one field, marks it Normal or Modified against its backup value, revalidates the record
 * against the current account's domains, and passes the changed records and their distinct group
 * ids to UpdateExtraideaData in one call. Grid events attach handlers and length limits to the
 * editing controls. CellValueNeeded and Scroll share the BExtraidea.extraIdeaIndexList and
 * BExtraidea.bindingDataKey row cache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.Present;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using Melrorix.Windows.MyClass;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using static Melrorix.MyControl.MyDataGridViewTextAndImageCell;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using RENNOTIA.BizConst.Constants;
using static RENNOTIA.Common.MyTools;
using RENNOTIA.BizConst.Validator.Businessvalidator;

namespace Melrorix.Windows.MyControl
{
    public partial class MyExtraidea : UserControl, IExtraideaListView, IExtraideaUpdateView
    {
        /// <summary>
        /// Sets the name of the subchain with the given rank on every selected record, and collects
        /// only the records whose name actually changed.
        /// </summary>
        private void UpdateSubchainName(int rank, string subchainName)
        {
            var extraideaList = BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids);

            List<MExtraidea> updateList = new List<MExtraidea>();
            HashSet<string> selectedGroupUUIDs = new HashSet<string>();

            foreach (var extraidea in extraideaList)
            {
                // Mobile records are skipped for rank 5, so a rank-5 edit never reaches them.
                if (extraidea.DeviceType == (int)MelrorixEnum.DeviceType.Mobile && rank == 5)
                {
                    continue;
                }

                // Each record must hold exactly one subchain of this rank: SingleOrDefault throws
                // on duplicates and returns null when none matches. Records that already carry the
                // requested name are left out of the update list.
                if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name == subchainName)
                {
                    continue;
                }
                
                extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name = subchainName;

                MExtraideaSubchain mExtraideaSubchain = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank);
                // The tag is compared with NameBackup, not with the previous value. Setting a name
                // back to its backup marks the column Normal again, and any other value marks it
                // Modified.
                mExtraideaSubchain.NameTag = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Name == extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).NameBackup ? ColumnState.Normal : ColumnState.Modified;
                // Revalidation runs after the field and its tag change, so LocalState reflects the
                // new name.
                var localState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                extraidea.LocalState = localState;

                // GetTag is called only after the field, its column tag and LocalState have all
                // been updated.
                ExtraideaValue.GetTag(extraidea);

                // Group ids go into a set, so each group appears once in the list passed on,
                // however many of its records changed.
                if (!selectedGroupUUIDs.Contains(extraidea.Groupuuid))
                {
                    selectedGroupUUIDs.Add(extraidea.Groupuuid); 
                }
                updateList.Add(extraidea);
            }

            // All changed records go out in a single call. When nothing changed, empty lists are
            // still passed.
            UpdateExtraideaData(updateList, new List<string>(selectedGroupUUIDs));
        }

        /// <summary>
        /// Sets the URL of the subchain with the given rank on every selected record, following the
        /// same flow as UpdateSubchainName.
        /// </summary>
        private void UpdateSubchainUrl(int rank, string subchainUrl)
        {
            // A non-empty URL without either protocol prefix gets the HTTP prefix. For example,
            // "host/page" becomes HTTP_URL_PROTOCOL + "host/page". Null or empty input is kept as
            // is, which clears the URL.
            if (!string.IsNullOrEmpty(subchainUrl) && !subchainUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !subchainUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                subchainUrl = CpcConstants.HTTP_URL_PROTOCOL + subchainUrl;
            }

            var extraideaList = BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids);

            List<MExtraidea> updateList = new List<MExtraidea>();
            HashSet<string> selectedGroupUUIDs = new HashSet<string>();

            foreach (var extraidea in extraideaList)
            {
                if (extraidea.DeviceType == (int)MelrorixEnum.DeviceType.Mobile && rank == 5)
                {
                    continue;
                }

                // The skip test compares the prefixed input with the stored URL, but the stored
                // value below is the output of changeExtraIdeaChainUrl.
                if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank).Url == subchainUrl)
                {
                    continue;
                }

                MExtraideaSubchain mExtraideaSubchain = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == rank);
                mExtraideaSubchain.Url = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(subchainUrl);
                // UrlEqual, rather than ==, decides whether the normalized URL matches UrlBackup,
                // and that choice sets the column state.
                mExtraideaSubchain.UrlTag = UrlEqual(mExtraideaSubchain.Url, mExtraideaSubchain.UrlBackup) ? ColumnState.Normal : ColumnState.Modified;
                var localState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                extraidea.LocalState = localState;

                ExtraideaValue.GetTag(extraidea);

                if (!selectedGroupUUIDs.Contains(extraidea.Groupuuid))
                {
                    selectedGroupUUIDs.Add(extraidea.Groupuuid);
                }
                updateList.Add(extraidea);
            }

            UpdateExtraideaData(updateList, new List<string>(selectedGroupUUIDs));
        }

        /// <summary>
        /// Sets the picture URL of the selected records. It touches only the first entry of each
        /// record's PicList and applies the same prefixing as UpdateSubchainUrl.
        /// </summary>
        private void UpdatePicUrl(string picUrl)
        {
            if (!string.IsNullOrEmpty(picUrl) && !picUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !picUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                picUrl = CpcConstants.HTTP_URL_PROTOCOL + picUrl;
            }

            IList<MExtraidea> extraideaList = BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids);

            List<MExtraidea> updateList = new List<MExtraidea>();
            HashSet<string> selectedGroupUUIDs = new HashSet<string>();

            foreach (var extraidea in extraideaList)
            {
                //图片不为空且图片url有变化
                if (extraidea.PicList == null || extraidea.PicList.Count == 0 || extraidea.PicList[0].PicUrl == picUrl)
                {
                    // Records with no picture, or whose first picture already has this URL, are
                    // left out of the update.
                    continue;
                }

                // The stored URL is normalized by changeExtraIdeaChainUrl, and PicUrlTag is then
                // set by comparing that normalized value with PicUrlBackup.
                extraidea.PicList[0].PicUrl = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(picUrl);
                extraidea.PicList[0].PicUrlTag = UrlEqual(extraidea.PicList[0].PicUrl, extraidea.PicList[0].PicUrlBackup) ? ColumnState.Normal : ColumnState.Modified;
                var localState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                extraidea.LocalState = localState;

                ExtraideaValue.GetTag(extraidea);

                if (!selectedGroupUUIDs.Contains(extraidea.Groupuuid))
                {
                    selectedGroupUUIDs.Add(extraidea.Groupuuid);
                }
                updateList.Add(extraidea);
            }

            UpdateExtraideaData(updateList, new List<string>(selectedGroupUUIDs));
        }

        /// <summary>
        /// Sets the pause flag on the records returned by GetListPauseByIndex for the selected ids.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            IList<MExtraidea> extraideaList = BExtraidea.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);

            List<MExtraidea> updateList = new List<MExtraidea>();
            HashSet<string> selectedGroupUUIDs = new HashSet<string>();

            // There is no unchanged-value check here. Every returned record is retagged,
            // revalidated and included in the update.
            foreach (var extraidea in extraideaList)
            {
                extraidea.Pause = pause;
                // PauseTag goes back to Normal when the new flag equals PauseBackup, so toggling
                // twice clears the modified mark.
                extraidea.PauseTag = extraidea.Pause == extraidea.PauseBackup ? ColumnState.Normal : ColumnState.Modified;
                var localState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                extraidea.LocalState = localState;

                ExtraideaValue.GetTag(extraidea);

                updateList.Add(extraidea);
                if (!selectedGroupUUIDs.Contains(extraidea.Groupuuid))
                {
                    selectedGroupUUIDs.Add(extraidea.Groupuuid);
                }
            }

            UpdateExtraideaData(updateList, new List<string>(selectedGroupUUIDs));
        }

        /// <summary>
        /// Returns a fresh load of the selected records on each call, not a cached list.
        /// </summary>
        public IList<MExtraidea> GetSelectedExtraidea()
        {
            return BExtraidea.GetExtraideaByIDs(aDbkey, selectedUuids);
        }

        //重绘
        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel border around the grid. The pen is disposed by the using block.
            using (Pen borderPen = new Pen(Color.FromArgb(161, 190, 206)))
            {
                // Width and Height are reduced by one because DrawRectangle covers width+1 by
                // height+1 pixels. Without that, the right and bottom edges would fall outside the
                // control.
                e.Graphics.DrawRectangle(borderPen, 0, 0, myDGV_extraIdea.Width - 1, myDGV_extraIdea.Height - 1);
            }
        }

        //底部折叠控件水平居中
        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            // Recomputes only X on every resize, so the collapse control stays centered while its
            // vertical position is kept.
            bottomCollapsed1.Location = new Point((panel2.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        /// <summary>
        /// Prepares the grid's editing control each time a cell enters edit mode. It chooses
        /// handlers by control type and sets limits by the column's DataPropertyName.
        /// </summary>
        private void myDGV_extraIdea_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // The two flags make the combo setup and the text-box setup alternate. Once one branch
            // runs, it cannot run again until the other branch has run, which limits repeated
            // handler subscriptions on reused editors.
            if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl) && iEventCombox)
            {
                DataGridViewMyImageDropDownEditingControl tempCombox = (DataGridViewMyImageDropDownEditingControl)e.Control;
                // The dropdown gets the same choices as comboBox_pause, so grid editing and the
                // side editor offer identical options.
                tempCombox.Items.Clear();
                object[] objComboxs = new object[comboBox_pause.Items.Count];
                this.comboBox_pause.Items.CopyTo(objComboxs, 0);
                tempCombox.Items.AddRange(objComboxs);
                tempCombox.DropDownStyle = ComboBoxStyle.DropDownList;
                // The column index is stored in Tag so the selection handler can tell which column
                // is being edited.
                tempCombox.Tag = dgv.CurrentCell.ColumnIndex;
                tempCombox.SelectionChangeCommitted += new EventHandler(comboBox_pause_SelectedValueChanged);
                iEventCombox = false;
                iEventTextBox = true;
            }
            else if (e.Control.GetType() == typeof(DataGridViewMyTextAndImageEditingControl) && iEventTextBox)
            {
                //textBox
                editTextBox = (MyTextBox)e.Control;
                // Detaching before attaching leaves exactly one Leave handler, even when the grid
                // reuses the same editing control.
                editTextBox.Leave -= new EventHandler(this.textBox_Leave);
                editTextBox.Leave += new EventHandler(this.textBox_Leave);

                // The editor's Name suffix picks the text filter. Names ending in neither "Name"
                // nor "Url" get only the Leave handler.
                if (editTextBox.Name.EndsWith("Name"))
                {
                    editTextBox.TextChanged -= new EventHandler(name_textBox_TextChanged);
                    editTextBox.TextChanged += new EventHandler(name_textBox_TextChanged);
                }
                else if (editTextBox.Name.EndsWith("Url"))
                {
                    editTextBox.TextChanged -= new EventHandler(url_textBox_TextChanged);
                    editTextBox.TextChanged += new EventHandler(url_textBox_TextChanged);
                }

                iEventTextBox = false;
                iEventCombox = true;
            }

            // gridtextBox_Changed is removed first and added back only for the Name columns below.
            // This way Url and PicUrl edits do not raise it, and repeated edits do not stack it.
            if (this.editTextBox != null)
            {
                this.editTextBox.TextChanged -= gridtextBox_Changed;
            }
            // MaxLength is copied from the matching side text box so the grid enforces the same
            // limit. Tag records which EType field the editor is changing.
            switch (dgv.Columns[dgv.CurrentCell.ColumnIndex].DataPropertyName)
            {
                case "Pause":
                    // The Pause case casts e.Control to the dropdown control, so this column must
                    // use that editing control. Its text is taken from the current cell value.
                    DataGridViewMyImageDropDownEditingControl comboBox = (DataGridViewMyImageDropDownEditingControl)e.Control;
                    comboBox.Text = dgv.CurrentCell.Value.ToString();
                    break;
                case "Subchain1Name":
                    this.editTextBox.MaxLength = this.textBox_subchain1Name.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain1Name;
                    this.editTextBox.TextChanged += gridtextBox_Changed;
                    break;
                case "Subchain1Url":
                    this.editTextBox.MaxLength = this.textBox_subchain1Url.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain1Url;
                    break;
                case "Subchain2Name":
                    this.editTextBox.MaxLength = this.textBox_subchain2Name.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain2Name;
                    this.editTextBox.TextChanged += gridtextBox_Changed;
                    break;
                case "Subchain2Url":
                    this.editTextBox.MaxLength = this.textBox_subchain2Url.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain2Url;
                    break;
                case "Subchain3Name":
                    this.editTextBox.MaxLength = this.textBox_subchain3Name.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain3Name;
                    this.editTextBox.TextChanged += gridtextBox_Changed;
                    break;
                case "Subchain3Url":
                    this.editTextBox.MaxLength = this.textBox_subchain3Url.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain3Url;
                    break;
                case "Subchain4Name":
                    this.editTextBox.MaxLength = this.textBox_subchain4Name.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain4Name;
                    this.editTextBox.TextChanged += gridtextBox_Changed;
                    break;
                case "Subchain4Url":
                    this.editTextBox.MaxLength = this.textBox_subchain4Url.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain4Url;
                    break;
                case "Subchain5Name":
                    this.editTextBox.MaxLength = this.textBox_subchain5Name.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain5Name;
                    this.editTextBox.TextChanged += gridtextBox_Changed;
                    break;
                case "Subchain5Url":
                    this.editTextBox.MaxLength = this.textBox_subchain5Url.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.Subchain5Url;
                    break;
                case "PicUrl":
                    this.editTextBox.MaxLength = this.textBox_picUrl.MaxLength;
                    this.editTextBox.Tag = ExtraideaUpdateValue.EType.PicUrl;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Filters a subchain name on every keystroke. It normalizes the text with
        /// changeExtraIdeaChainName, converts it with ConvertCHTToCHS, then enforces MaxLength as a
        /// byte count.
        /// </summary>
        private void name_textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox tb = sender as MyBaseTextBox;

            // Assigning Text moves the caret, so its position is saved here and restored after the
            // rewrite.
            int iSelectionStart = tb.SelectionStart;

            tb.Text = MyConvert.ConvertCHTToCHS(CpcExtraIdeaValidator.changeExtraIdeaChainName(tb.Text));

            tb.SelectionStart = iSelectionStart;

            // Length is counted in bytes of Encoding.Default, not in characters. If each character
            // takes two bytes, ten characters already reach a MaxLength of 20.
            var bytes = System.Text.Encoding.Default.GetBytes(tb.Text);
            int iLength = bytes.Length;
            if (iLength <= tb.MaxLength)
            {
                // The counter label is updated only when the sender is one of the five side name
                // boxes. Other boxes, such as the grid editor, are still trimmed but show no
                // count.
                if (tb.Name == this.textBox_subchain1Name.Name)
                {
                    label_subchain1Length.Text = string.Format("{0}/{1}", iLength, tb.MaxLength);
                }
                else if (tb.Name == this.textBox_subchain2Name.Name)
                {
                    label_subchain2Length.Text = string.Format("{0}/{1}", iLength, tb.MaxLength);
                }
                else if (tb.Name == this.textBox_subchain3Name.Name)
                {
                    label_subchain3Length.Text = string.Format("{0}/{1}", iLength, tb.MaxLength);
                }
                else if (tb.Name == this.textBox_subchain4Name.Name)
                {
                    label_subchain4Length.Text = string.Format("{0}/{1}", iLength, tb.MaxLength);
                }
                else if (tb.Name == this.textBox_subchain5Name.Name)
                {
                    label_subchain5Length.Text = string.Format("{0}/{1}", iLength, tb.MaxLength);
                }
            }
            else
            {
                // Over the limit, the text is cut to MaxLength bytes by CutToByteLength. The
                // counter is not updated in this pass.
                tb.Text = CutToByteLength(tb.Text, tb.MaxLength);
            }
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button with its right edge aligned to the button's
            // right edge. X equals the button's X plus its width minus the menu width.
            this.contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Column settings are saved on every close attempt, including the ones cancelled
            // below.
            Common.SaveDataGridViewSettings(myDGV_extraIdea, contextMenuStrip1);

            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                // Cancelling an item-click close keeps the menu open, so several columns can be
                // toggled in one visit.
                e.Cancel = true;
            }
        }

        private void textBox_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the edit by calling textBox_Leave directly with null event args, so
            // that handler must not use its EventArgs.
            if (e.KeyCode == Keys.Enter)
            {
                textBox_Leave(sender, null);
            }
        }
        
        #region 屏蔽背景擦除

        protected override void WndProc(ref Message m)
        {
            // 0x14 is WM_ERASEBKGND. Returning without calling the base skips background erasing
            // for this control, as the region title says.
            if (m.Msg == 0x14)
            {
                return;
            }

            base.WndProc(ref m);
        }

        #endregion

        #region 虚拟化绑定相关

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void myDGV_extraIdea_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            //绑定一行
            if (e.RowIndex >= myDGV_extraIdea.RowCount) // 请求的行是否已经存在
            {
                // A request past the current RowCount is handled later through BeginInvoke, once
                // the row may exist. The row is then made visible only if it is row 0 and the grid
                // has more than one row; otherwise it is hidden.
                myDGV_extraIdea.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < myDGV_extraIdea.RowCount)
                        myDGV_extraIdea.Rows[e.RowIndex].Visible = (e.RowIndex == 0 && myDGV_extraIdea.RowCount > 1) ? true : false;
                }));
                return;
            }

            // Rows beyond the index list get no value, so the cell stays empty.
            if (e.RowIndex > BExtraidea.extraIdeaIndexList.Count - 1)
            {
                return;
            }
            // extraIdeaIndexList maps a grid row index to the uuid used as the cache key.
            string key = BExtraidea.extraIdeaIndexList[e.RowIndex];

            DataRow dataRow = null;
            if (key != null && BExtraidea.bindingDataKey.ContainsKey(key))
            {
                dataRow = BExtraidea.bindingDataKey[key];
            }
            else //从数据库查询
            {
                // On a cache miss, the single record is queried by its key. If nothing comes back,
                // dataRow stays null.
                DataTable datatable = BExtraidea.GetTableALL(aDbkey, null, new string[] { key });
                if (datatable != null)
                {
                    if (datatable.Rows.Count > 0)
                    {
                        dataRow = datatable.Rows[0];
                    }
                }

                // A null result is also stored. Later requests for that key then take the cache
                // branch and leave the cell empty instead of querying again.
                bool bExist = BExtraidea.bindingDataKey.Remove(key);
                if (!bExist)
                {
                    BExtraidea.bindingDataKey.Add(key, dataRow);
                }
                else
                {
                    BExtraidea.bindingDataKey[dataRow["Extraideauuid"].ToString()] = dataRow;
                }
            }

            //获取当前绑定数据的属性名
            string dataPropertyName = myDGV_extraIdea.Columns[e.ColumnIndex].DataPropertyName;

            // The value is set only when the row has a column named after the grid column's
            // DataPropertyName. Otherwise the cell stays blank.
            if (dataRow != null && dataRow.Table.Columns.Contains(dataPropertyName))
            {
                e.Value = dataRow[dataPropertyName].ToString();//绑定数据
                // The cell type decides the icon. Status columns show it for one specific
                // OnlineType, shadow columns show it when non-empty, and editable columns show it
                // only when exactly one record is selected and this cell is selected.
                MyDataGridViewTextAndImageCell subchainStatusCell = this.myDGV_extraIdea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
                if (subchainStatusCell != null)
                {
                    switch (dataPropertyName)
                    {
                        //链接状态的显示isMobile与subchainStatusColumn
                        case "SubchainStatus":
                            subchainStatusCell.ShowImage = MyConvert.ToInt(e.Value) == (int)OnlineType.HasMoblieSubchainAndChainChange ? true : false;
                            break;
                        case "PicStatus":
                            subchainStatusCell.ShowImage = MyConvert.ToInt(e.Value) == (int)OnlineType.DeletePic ? true : false;
                            break;
                        case "ShadowSubchainStatus":
                        case "ShadowPicStatus":
                            subchainStatusCell.ShowImage = string.Empty != e.Value.ToString() ? true : false;
                            break;
                        case "Subchain1Name":
                        case "Subchain2Name":
                        case "Subchain3Name":
                        case "Subchain4Name":
                        case "Subchain5Name":
                        case "Subchain1Url":
                        case "Subchain2Url":
                        case "Subchain3Url":
                        case "Subchain4Url":
                        case "Subchain5Url":
                        case "PicUrl":
                            subchainStatusCell.ShowImage = (this.selectedUuids != null && this.selectedUuids.Count == 1 && subchainStatusCell.Selected) ? true : false;
                            break;
                    }
                }
                else
                {
                    // Cells that are not text-and-image cells may be the pause dropdown, which
                    // follows the same single-selection rule for its icon.
                    MyDataGridViewImageDropDownCell pauseCell = this.myDGV_extraIdea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
                    if (pauseCell != null)
                    {
                        switch (dataPropertyName)
                        {
                            case "Pause":
                                pauseCell.ShowImage = (this.selectedUuids != null && this.selectedUuids.Count == 1 && pauseCell.Selected) ? true : false;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            if (dataRow != null)
            {
                // The row's Tag value, read as an OnlineType, selects the font for the whole row.
                // It is reapplied on every cell request for that row.
                var onlyType = (OnlineType)MyConvert.ToInt(dataRow["Tag"]);
                myDGV_extraIdea.Rows[e.RowIndex].DefaultCellStyle.Font = Common.GetTreeViewFontStyle(onlyType);
            }
        }

        /// <summary>
        /// 触发列表数据滚动   数据加载更多
        /// </summary>
        private void myDGV_extraIdea_Scroll(object sender, ScrollEventArgs e)
        {
            //垂直滚动
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }

            try
            {
                // Prefetches a window of up to 50 uuids starting at the new scroll value, which is
                // used as a row index. With 300 entries and NewValue 120, rows 120 to 169 are
                // loaded; with 140 entries, rows 120 to 139.
                int forMax = ((e.NewValue + 50) > BExtraidea.extraIdeaIndexList.Count) ? BExtraidea.extraIdeaIndexList.Count : (e.NewValue + 50);
                List<string> bindingList = new List<string>();
                int i = 0;
                for (i = e.NewValue; i < forMax; i++)
                {
                    bindingList.Add(BExtraidea.extraIdeaIndexList[i]);
                }

                // The whole window is fetched in one query, so the following CellValueNeeded calls
                // find their rows in bindingDataKey.
                DataTable datatable = BExtraidea.GetTableALL(aDbkey, null, bindingList.ToArray());
                foreach (DataRow row in datatable.Rows)
                {
                    // Each fetched row replaces any cached row under its Extraideauuid, so the
                    // grid shows current data after scrolling.
                    bool bExist = BExtraidea.bindingDataKey.Remove(row["Extraideauuid"].ToString());
                    if (!bExist)
                    {
                        BExtraidea.bindingDataKey.Add(row["Extraideauuid"].ToString(), row);
                    }
                    else
                    {
                        BExtraidea.bindingDataKey[row["Extraideauuid"].ToString()] = row;
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are logged and not rethrown. Cells outside the cache then fall back to
                // per-row queries in CellValueNeeded.
                RENNOTIA.Log.MyLog.Windows.Print.Error("myDGV_extraIdeas_Scroll", err);
            }
        }
        #endregion
    }
}
