/*
 * Part of a grid user control for mobile super crownidea records. It validates and saves edited
 * records behind a progress dialog, then clears their keys from the shared binding set and redraws
 * the grid. It also removes or uploads the three picture slots after checking size and pixel
 * dimensions. Column header clicks open filter popups whose settings and display maps are kept in
 * shared dictionaries, and SetFilter applies the result and starts a reload through a timer. The
 * rest covers hover tooltips, double-click navigation to a record's plan and group, context-menu
 * settings and toggling the info panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Windows.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using Melrorix.Language;
using System.Linq;
using RENNOTIA.Common;
using Melrorix.MyControl;
using System.Drawing;
using Melrorix.Windows.MyClass;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.Filter;
using Melrorix.MyControl.MyControl;
using Melrorix.Present.ViewInterface;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
using Melrorix.Windows.MyClass;
using System.Drawing.Imaging;
namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSuperCrownidea : UserControl, IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
        private void UpdateSupercrownidea(List<MSuperCrownidea> supercrownideas, List<string> groupuuids)
        {
            // A null or empty list returns at once, so no progress dialog is shown and the button
            // and error-tab states are not refreshed.
            if (supercrownideas == null || supercrownideas.Count == 0)
            {
                return;
            }
            foreach (MSuperCrownidea supercrownidea in supercrownideas)
            {
                // LocalState is cleared before Validate sees the record, and the value Validate
                // returns is stored as the record's state.
                supercrownidea.LocalState = 0;
                supercrownidea.LocalState = MobileSuperCrownideaValue.Validate(supercrownidea, BAccount.CurrentAccount.domains);
                //设置TAG值，与图片columnstatus同步
                MobileSuperCrownideaValue.GetTag(supercrownidea);
            }
            // The save and the refresh of the target groups' state run inside the
            // ShowStateProgress delegate, and ShowDialog below blocks until that work finishes.
            iShowStateProgress = new ShowStateProgress("数据更新中...", () => { 
                RENNOTIA.Bll.BMobileSuperCrownidea.Update(aDbkey, supercrownideas);
                //更新目标地址状态
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);

                // Invoke routes the grid changes onto the control's UI thread.
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate
            {
                // The shared bindingDataKey collection is changed only under its own lock, so
                // other code that takes the same lock never sees it partly updated.
                lock (BMobileSuperCrownidea.bindingDataKey)
                {
                    // Keys are removed for the selectedUuids field, not for the records passed in,
                    // so the two sets must match for the right rows to be released.
                    foreach (string uuid in selectedUuids)
                    {
                        RENNOTIA.Bll.BMobileSuperCrownidea.bindingDataKey.Remove(uuid);
                    }
                }
                myDGV_mobileSuperCrownidea.Refresh();
            }));
            });
            iShowStateProgress.ShowDialog();
            // These run only after the progress dialog has closed, so the button state and the
            // error tabs reflect the saved data.
            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        #region 按钮事件
        private void btEditStrongStyleSubchains_Click(object sender, EventArgs e)
        {
            ModifyTextSubchain();
        }

        private void btDeletePic_Click(object sender, EventArgs e)
        {
            // The user must confirm with OK before anything is removed; Cancel or closing the
            // dialog leaves the picture in place.
            MyMessageDialog dialog = new MyMessageDialog("删除图片", string.Format("确定删除该图片吗？", "图片"), DialogType.WARNING, MessageBoxButtons.OKCancel);
           
            if ( DialogResult.OK!= dialog.ShowDialog())
                return;
            MyButton scr = sender as MyButton;
            
            if (null == scr) return;
            // The sender's Name picks the slot: 0 for the main picture, 1 for the first activity
            // picture and 2 for the second. Any other sender returns without action.
            int picType = 0;
            if(scr.Name ==btDeletePic.Name)
            {
                picType = 0;
            }
            else if(scr.Name==btDeleteActivity1Pic.Name)
            {
                picType = 1;
            }
            else if (scr.Name == btDeleteActivity2Pic.Name)
            {
                picType = 2;
            }
            else
            {
                return;
            }
            // The picture is removed by calling updatePicFile with a null path.
            updatePicFile(picType, null);
        }

        private void btUpdatePic_Click(object sender, EventArgs e)
        {
            MyButton scr = sender as MyButton;
            if (null == scr) return;
            // The slot numbers match btDeletePic_Click and chooseImage: 0 main, 1 and 2 activity
            // pictures.
            int picType = 0;
            if(scr.Name ==btUpdatePic.Name)
            {
                picType = 0;
            }
            else if(scr.Name==btUpdateActivity1Pic.Name)
            {
                picType = 1;
            }
            else if(scr.Name==btUpdateActivity2Pic.Name)
            {
                picType = 2;
            }
            else
            {
                return;
            }
            string filePath = chooseImage(picType);
            // An empty path means the user cancelled or chooseImage rejected the file, so nothing
            // is changed.
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            updatePicFile(picType, filePath);
        }

        /// <summary>
        /// Returns the chosen file path, or an empty string when the dialog is cancelled or the
        /// file fails a check. The size limit applies to every slot. The pixel size depends on the
        /// slot: exactly 150x150 for slot 0 and exactly 120x90 (width x height) for slots 1 and 2.
        /// </summary>
        private string chooseImage(int picType)
        {
            OpenFileDialog kk = new OpenFileDialog();
            kk.Title = "上传文件";
            kk.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            string retPath = string.Empty;
            if (kk.ShowDialog() == DialogResult.OK)//选中文件 
            {
                Image img = null;
                try
                {
                    // The limit is 55 * 1024 = 56320 bytes. A file of exactly 56320 bytes passes,
                    // and 56321 bytes is rejected.
                    if (new System.IO.FileInfo(kk.FileName).Length > (55 * 1024))
                    {
                        MyMessageDialog dlg = new MyMessageDialog("错误", "图片大小超过55k，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                        dlg.ShowDialog(this);
                        return string.Empty;
                    }
                    // For any picType outside 0 to 2, no dimension check runs and retPath stays
                    // empty, so the method returns an empty string.
                    if (picType == 0)
                    {

                        img = Image.FromFile(kk.FileName);

                        // The match must be exact: a 300x300 image is rejected even though it has
                        // the right shape.
                        if (img.Height == 150 && img.Width == 150)
                        {
                            retPath = kk.FileName;
                        }
                        else
                        {
                            MyMessageDialog dlg = new MyMessageDialog("错误", "图片尺寸不等于150*150像素，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                            dlg.ShowDialog(this);
                            return string.Empty;
                        }
                    }
                    else if (picType >= 1 && picType <= 2)
                    {
                        img = Image.FromFile(kk.FileName);

                        if (img.Height == 90 && img.Width == 120)
                        {
                            retPath = kk.FileName;
                        }
                        else
                        {
                            MyMessageDialog dlg = new MyMessageDialog("错误", "图片尺寸不等于120*90像素，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                            dlg.ShowDialog(this);
                            return string.Empty;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any failure in the try block, including a file that cannot be decoded as an
                    // image, shows the same format-error message and returns an empty string.
                    MyMessageDialog dlg = new MyMessageDialog("错误", "图片格式错误，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK);
                    dlg.ShowDialog(this);
                    return string.Empty;
                }
                finally
                {
                    // Image.FromFile keeps the file open until the image is disposed, so disposing
                    // it here releases the chosen file whether the check passed or failed.
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }

            }
            return retPath;
        }
        #endregion

        private void btFilter_Click(object sender, EventArgs e)
        {
            // The filter-row flag is held on BMobileSuperCrownidea rather than on this control,
            // and the grid and the button caption are both set from it.
            BMobileSuperCrownidea.FilterEnabled = !BMobileSuperCrownidea.FilterEnabled;
            myDGV_mobileSuperCrownidea.SetFilter(BMobileSuperCrownidea.FilterEnabled);
            btFilter.Text = BMobileSuperCrownidea.FilterEnabled ? "隐藏筛选" : "筛选";
        }

        //过滤相关功能
        private void myDGV_mobileSuperCrownidea_FilterClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            // curHeaderCell is stored even when the cast fails and yields null. SetFilter later
            // uses it to mark the clicked column as filtered.
            var ss = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            this.curHeaderCell = ss;

            if (ss != null)
            {
                FilterPopupForm popupForm = null;
                //展示ColName
                string title = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].HeaderText + ":";
                FilterMultiSelectType filterCol = new FilterMultiSelectType();
                filterCol.ColName = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name;
                filterCol.ColNameText = myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].HeaderText;
                // The database field is the column name without the "C_" prefix, e.g.
                // "C_GroupName" becomes "GroupName". C_ShadowStatus overrides this below.
                filterCol.DBField = filterCol.ColName.Replace("C_", "");
                switch (myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name)
                {
                    case "C_TextSubchains":
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_Activity1Text":
                    case "C_Activity2Text":
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_GroupName":
                    case "C_CpcPlanName":
                        popupForm = new FilterNameTextPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_Style":
                        // FieldMappings maps display text to the stored value.
                        // filterDisplayValueMaps holds the reverse map, value to text, and is
                        // added only once per column name.
                        Dictionary<string, string> styledic = new Dictionary<string, string>() {
                            {AppSetting.MobileSuperCrownideaNormalStyleString,"1"},
                            {AppSetting.MobileSuperCrownideaStrongStyleString,"2"}
                        };
                        filterCol.FieldMappings = styledic;
                        if (!filterDisplayValueMaps.ContainsKey(filterCol.ColName))
                        {
                            Dictionary<string, string> filterStyleMap = new Dictionary<string, string>()
                                {
                                    { "1", AppSetting.MobileSuperCrownideaNormalStyleString },
                                    { "2", AppSetting.MobileSuperCrownideaStrongStyleString }
                                };
                            filterDisplayValueMaps.Add(filterCol.ColName, filterStyleMap);
                        }
                        popupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_Status":
                        // "本地新增" maps to "0", alongside the numeric values of the three StatusAll
                        // members.
                        Dictionary<string, string> statusdic = new Dictionary<string, string>()
                        {
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ISNORMAL), ((int)StatusAll.ISNORMAL).ToString()},
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ADUNITPAUSE), ((int)StatusAll.ADUNITPAUSE).ToString()},
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.DELETED), ((int)StatusAll.DELETED).ToString()},
                            {"本地新增", "0"}
                        };
                        filterCol.FieldMappings = statusdic;

                        if (!filterDisplayValueMaps.ContainsKey(filterCol.ColName))
                        {
                            Dictionary<string, string> filterItemMap = new Dictionary<string, string>()
                                {
                                    { ((int)StatusAll.ISNORMAL).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ISNORMAL)},
                                    { ((int)StatusAll.ADUNITPAUSE).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ADUNITPAUSE)},
                                    { ((int)StatusAll.DELETED).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.DELETED)},
                                    { "0" ,"本地新增"}
                                };
                            filterDisplayValueMaps.Add(filterCol.ColName, filterItemMap);
                        }
                        popupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_Pause":
                        Dictionary<string, string> pausedic = new Dictionary<string, string>() {
                            {AppSetting.IdeaPauseFalseString,"0"},
                            {AppSetting.IdeaPauseTrueString,"1"}
                        };

                        filterCol.FieldMappings = pausedic;
                        if (!filterDisplayValueMaps.ContainsKey(filterCol.ColName))
                        {
                            Dictionary<string, string> filterPauseMap = new Dictionary<string, string>()
                                {
                                    { "0", AppSetting.IdeaPauseFalseString },
                                    { "1", AppSetting.IdeaPauseTrueString }
                                };
                            filterDisplayValueMaps.Add(filterCol.ColName, filterPauseMap);
                        }
                        // The pause column gets a single-select popup, while the style, status and
                        // shadow columns use multi-select.
                        popupForm = new Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                    case "C_ShadowStatus":
                        // "(无)" maps to the literal string "NULL", so the shadow filter can pick
                        // records with no shadow state.
                        Dictionary<string, string> shadowdic = new Dictionary<string, string>()
                        {
                            {"(无)", "NULL"},
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ISNORMAL), ((int)StatusAll.ISNORMAL).ToString()},
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ADUNITPAUSE), ((int)StatusAll.ADUNITPAUSE).ToString()},
                            {RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.DELETED), ((int)StatusAll.DELETED).ToString()}
                        };
                        filterCol.FieldMappings = shadowdic;
                        // The shadow column filters on the IsShadow field instead of the name
                        // derived from the column.
                        filterCol.DBField = "IsShadow";
                        if (!filterDisplayValueMaps.ContainsKey(filterCol.ColName))
                        {
                            Dictionary<string, string> filterItemMap = new Dictionary<string, string>()
                                {
                                    { ((int)StatusAll.ISNORMAL).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ISNORMAL)},
                                    { ((int)StatusAll.ADUNITPAUSE).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.ADUNITPAUSE)},
                                    { ((int)StatusAll.DELETED).ToString(),RENNOTIA.Model.ModelService.GetValue.StatusValue(StatusAll.DELETED)},
                                    { "NULL" ,"(无)"}
                                };
                            filterDisplayValueMaps.Add(filterCol.ColName, filterItemMap);
                        }
                        popupForm = new FilterMultiSelectPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;

                    case "C_PicUrl":
                    case "C_Activity1PicUrl":
                    case "C_Activity2PicUrl":
                        popupForm = new FilterUrlTextPopupForm(EMAdvanceSearchType.SuperCrownIdea, title, filterCol);
                        break;
                }
                // The column's settings are stored or replaced in
                // BSuperCrownidea.FilterMultiSettings even when no popup is opened for it. That
                // happens for any column not listed in the switch.
                if (RENNOTIA.Bll.BSuperCrownidea.FilterMultiSettings.ContainsKey(filterCol.ColName))
                {
                    RENNOTIA.Bll.BSuperCrownidea.FilterMultiSettings[filterCol.ColName] = filterCol;
                }
                else
                {
                    RENNOTIA.Bll.BSuperCrownidea.FilterMultiSettings.Add(filterCol.ColName, filterCol);
                }
                if (popupForm != null)
                {
                    // Each click builds a new popup form, and that form's handler is wired to
                    // SetFilter before it is shown.
                    popupForm.SetFilterEvent += new FilterPopupForm.SetFilterDelegateHander(SetFilter);
                    ss.ShowFilterPopupWindow(popupForm);
                }
            }
        }

        /// <summary>
        /// Applies the filters from a popup, refreshes the search tabs, and updates the filter mark
        /// on the header cell stored by the last filter click.
        /// </summary>
        private void SetFilter(FilterEventArgs fe)
        {
            RENNOTIA.Bll.BMobileSuperCrownidea.AddFilters(fe.ExcuteFilter);
            if (this.curHeaderCell != null)
            {
                bool isFilter = false;
                SetSearchTabListFilters(BMobileSuperCrownidea.CurrentFilters);
                UpdateSearchAndFilterTabs();
                // The column counts as filtered if at least one key in the event is still in
                // CurrentFilters after AddFilters. Otherwise its header mark is turned off.
                foreach (KeyValuePair<string, BaseFilter> kp in fe.ExcuteFilter)
                    {
                        if (BMobileSuperCrownidea.CurrentFilters.ContainsKey(kp.Key))
                        {
                            isFilter = true;
                            break;
                        }
                    }
                
                this.curHeaderCell.Filtered = (isFilter == true);
                
            }
            // A due time of 0 and a period of -1 make the timer fire once right away and not
            // repeat, which starts the reload.
            runWorkerAsyncTimer.Change(0, -1);

        }
        #region 内部类

        /// <summary>
        /// Exposes the search tab list control that SetFilter and the search tab updates work with.
        /// </summary>
        public TabSearchListControl SearchControl { get { return tabSearchListControl1; } }
        #endregion


        #region 点击title开启当前select link

        private void myDGV_mobileSuperCrownidea_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header rows and header columns report negative indexes, and those clicks are
            // ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            // The record key is read from the C_ID cell of the clicked row.
            string curKey = myDGV_mobileSuperCrownidea["C_ID", e.RowIndex].Value.ToString();


            // Only keys present in bindingDataKey are looked up. Keys released after an update do
            // nothing on double-click.
            if (RENNOTIA.Bll.BMobileSuperCrownidea.bindingDataKey.ContainsKey(curKey))
            {
                MSuperCrownidea supercrownidea = RENNOTIA.Bll.BMobileSuperCrownidea.GetExtraideaByID(aDbkey, curKey);
                if (supercrownidea != null)
                {
                    // Expands the record's plan and group in the account tree.
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, supercrownidea.Planuuid, supercrownidea.Groupuuid);
                }
            }


        }
        #endregion

        private void myDGV_mobileSuperCrownidea_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // Rows are mapped to record keys by position in superCrownIdeaIndexList. A row beyond
            // that list gets no tooltip.
            if (e.RowIndex > RENNOTIA.Bll.BMobileSuperCrownidea.superCrownIdeaIndexList.Count - 1)
            {
                return;
            }
            string curKey = RENNOTIA.Bll.BMobileSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
            List<SupercrownideaSubchainRank> subchainranks = new List<SupercrownideaSubchainRank>();
            // Each text column maps to four subchain ranks: the four subchains, or an activity
            // title plus its three selling points. Any other column leaves the list empty and
            // returns below.
            switch (myDGV_mobileSuperCrownidea.Columns[e.ColumnIndex].Name)
            {
                case "C_TextSubchains":
                    subchainranks.Add(SupercrownideaSubchainRank.SUBCHAIN1);
                    subchainranks.Add(SupercrownideaSubchainRank.SUBCHAIN2);
                    subchainranks.Add(SupercrownideaSubchainRank.SUBCHAIN3);
                    subchainranks.Add(SupercrownideaSubchainRank.SUBCHAIN4);
                    break;
                case "C_Activity1Text":
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY_TITLE_1);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY1_FIRST_SELLING_POINT);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY1_SECOND_SELLING_POINT);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY1_THIRD_SELLING_POINT);
                    break;
                case "C_Activity2Text":
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY_TITLE_2);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY2_FIRST_SELLING_POINT);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY2_SECOND_SELLING_POINT);
                    subchainranks.Add(SupercrownideaSubchainRank.ACTIVITY2_THIRD_SELLING_POINT);
                    break;
            }
            if (subchainranks.Count <= 0)
                return;

            // The subchains are loaded again from the data store on each hover, for just this one
            // key.
            List<MSuperCrownidea> newMsupercrownidea = RENNOTIA.Bll.BMobileSuperCrownidea.GetSubchainsByUuids(aDbkey, new List<string> { curKey });
            if (newMsupercrownidea == null || newMsupercrownidea.Count <= 0 || newMsupercrownidea[0].SubchainList == null)
                return;
            List<MSuperCrownideaSubchain> chains = newMsupercrownidea[0].SubchainList.Select(r => r).Where(r => subchainranks.Contains(r.Rank)).ToList();
            if (chains == null || chains.Count <= 0)
                return;
            string curText = string.Empty;
            foreach (MSuperCrownideaSubchain chain in chains)
            {
                // Subchains with an empty name add nothing to the tooltip.
                if (!string.IsNullOrEmpty(chain.Name))
                {
                    if (chain.Rank == SupercrownideaSubchainRank.ACTIVITY_TITLE_1 || chain.Rank == SupercrownideaSubchainRank.ACTIVITY_TITLE_2)
                    {
                        // An activity title puts its name and URL on separate lines. A name "A"
                        // with URL "u" gives "A\r\nu\r\n". The result is also assigned back into
                        // chain.Name.
                        curText += (chain.Name = chain.Name + "\r\n" + chain.Url + "\r\n");
                    }
                    else
                    {
                        // Other subchains put name and URL on one line, so "A" with URL "u" gives
                        // "A u\r\n".
                        curText += chain.Name + " " + chain.Url + "\r\n";

                    }

                }

            }
            MyDataGridViewTextAndImageCell cell = myDGV_mobileSuperCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            cell.ToolTipText = curText;
             
        }
        #region 右键菜单

        /// <summary>
        /// The grid settings are saved every time the menu closes.
        /// </summary>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            MyClass.Common.SaveDataGridViewSettings(myDGV_mobileSuperCrownidea, contextMenuStrip1);
            // A close caused by clicking an item is cancelled, so the menu stays open and several
            // options can be toggled in a row.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            { e.Cancel = true; }
        }

        #endregion

        /// <summary>
        /// panel_info and bottomCollapsed1's state are switched together, so the collapse control's
        /// state always matches the panel's visibility.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            if (panel_info.Visible)
            {
                panel_info.Visible = false;
                bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Collapsed;
                return;
            }

            panel_info.Visible = true;
            bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Expanded;

            return;
        }

        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            // Centres the collapse control across panel2 and keeps its vertical position. With a
            // panel 500 wide and a control 100 wide, X becomes (500 - 100) / 2 = 200.
            bottomCollapsed1.Location = new Point((panel2.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        protected override void Dispose(bool disposing)
        {
            // The contained components are disposed only on an explicit Dispose, not during
            // finalization. The base class disposal then runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
