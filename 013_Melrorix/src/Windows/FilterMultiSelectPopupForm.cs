/*
 * Shows one checkbox per label in the settings' FieldMappings and builds a multi-select filter
 * from the ones the user checks. The constructor stores the description, settings and search type,
 * then fills the item panel. Each box starts checked when its mapped value is already in the
 * current filter for the same column, read from the business-layer class that matches the search
 * type. Confirm hides the popup, collects the checked labels and their mapped values, and passes
 * them to SetFilter. SetFilter picks a filter class by search type and column name and stores it
 * in ExceuteFilters, which is then raised through OnFilterConfirmed; Cancel only hides the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    /// <summary>
    /// 高级筛选：多选筛选弹出窗口
    /// </summary>
    public partial class FilterMultiSelectPopupForm : FilterPopupForm
    {
      
        /// <summary>
        /// 过滤条件
        /// </summary>
        Dictionary<string, RENNOTIA.Bll.Filter.IFilter> ExceuteFilters = new Dictionary<string, RENNOTIA.Bll.Filter.IFilter>();
        /// <summary>
        /// 过滤info
        /// </summary>
        private string filterDescription = string.Empty;
        /// <summary>
        /// filterSettings
        /// </summary>
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();
        /// <summary>
        /// tabType
        /// </summary>
        EMAdvanceSearchType tabType = EMAdvanceSearchType.Keyword;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FilterMultiSelectPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            // These fields must be set before InitializeFilterInformation runs, because it reads
            // filterSettings and tabType to build and pre-check the boxes.
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            tabType = type;
            InitializeComponent();
          
            // Replaces the designer's placeholder label text with the description passed in.
            this.lbDescription.Text = filterDescription;
            InitializeFilterInformation();
        }

        /// <summary>
        /// 初始化筛选项目信息
        /// </summary>
        private void InitializeFilterInformation()
        {
            // A placeholder box keeps chx non-null for the height sum after the loop. With an
            // empty FieldMappings the loop never runs, the panel becomes 0 * height + 5 = 5 pixels
            // high and the form 105.
            CheckBox chx = new CheckBox();
            Point location = new Point(0, 0);
            foreach (string key in this.filterSettings.FieldMappings.Keys)
            {
                // Each box's Text is the FieldMappings key, and that Text is later used to look up
                // the mapped value both here and in btConfirm_Click.
                chx = new CheckBox();
                chx.AutoSize = true;
                chx.Text = key;
                chx.Location = location;
                // The search type picks which business-layer CurrentFilters to consult. A type
                // with no case here, or a column with no existing filter, leaves the box
                // unchecked.
                switch (tabType)
                {
                    case EMAdvanceSearchType.Keyword:
                        if (RENNOTIA.Bll.BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            // A box is checked only if the existing filter for this column already
                            // lists the label's mapped value in ScValues, so reopening the popup
                            // restores the earlier selection.
                            chx.Checked = RENNOTIA.Bll.BKeyWord.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.Idea:
                        if (RENNOTIA.Bll.BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BIdea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.ExtraIdea:
                        if (RENNOTIA.Bll.BExtraidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BExtraidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case  EMAdvanceSearchType.ShadowIdea:
                        if (RENNOTIA.Bll.BSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.MobileShadowIdea:
                        if (RENNOTIA.Bll.BMobileSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BMobileSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.ShadowKeyword:
                        if (RENNOTIA.Bll.BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.CommonKey:
                        if (RENNOTIA.Bll.BMobileCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BMobileCrownCommonKey.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.MobileShadowKeyword:
                        if (RENNOTIA.Bll.BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.Plan:
                        if (RENNOTIA.Bll.BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BPlan.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                    case EMAdvanceSearchType.Group:
                        if (RENNOTIA.Bll.BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chx.Checked = RENNOTIA.Bll.BGroup.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[chx.Text]);
                        }
                        break;
                }
                // Boxes are stacked vertically by each box's height. For example, three items with
                // a height of 24 land at Y = 0, 24 and 48.
                location = new Point(location.X, location.Y + chx.Height);
                pnItems.Controls.Add(chx);
            }
            // The panel height assumes every box has the same height as the last one. With three
            // boxes 24 high it is 3 * 24 + 5 = 77, and the form becomes 77 + 100 = 177, leaving
            // room for the description row and the button rows.
            this.pnItems.Height = this.filterSettings.FieldMappings.Count * chx.Height + 5;
            //计算 总高度
            this.Height = pnItems.Height + 100;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the popup. It builds no filter and raises no event.
            if (Popup != null)
            {
                Popup.Visible = false;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            // The popup is hidden first, so it closes even when nothing is checked and the method
            // returns early.
            if (Popup != null)
            {
                Popup.Visible = false;
            }
            List<string> chkTxts = new List<string>();
            List<string> chkValues = new List<string>();

            // Panel controls come back in the order they were added, so the labels and values
            // follow the key order of FieldMappings.
            foreach (Control c in pnItems.Controls)
            {
                CheckBox cx = c as CheckBox;
                if ((cx != null) && cx.Checked)
                {
                    chkTxts.Add(cx.Text);
                    // The checkbox text doubles as the FieldMappings key, so this lookup finds the
                    // value the box was created for.
                    chkValues.Add(filterSettings.FieldMappings[cx.Text]);
                }
            }

            // With no box checked, no filter is built and FilterConfirmed is not raised.
            if (chkValues.Count <= 0)
            {
                return;
            }

            

            // Confirm always requests an Include filter. Only the join-name branches in SetFilter
            // forward this sign; the other branches fix their own.
            RENNOTIA.Bll.Filter.IFilter filter = SetFilter(chkValues, SearchSign.Include);
            if (filter != null)
            {
                // The shown text joins the visible labels, not the mapped values. Checking labels
                // A and B yields "包含 A,B".
                filter.FilterShowText = "包含 " + string.Join(",", chkTxts.ToArray());
            }
           
            // The event carries the whole ExceuteFilters dictionary. When SetFilter matched no
            // case, that dictionary gains nothing from this confirm.
            Melrorix.MyControl.FilterEventArgs e1 = new Melrorix.MyControl.FilterEventArgs(this.ExceuteFilters);
            OnFilterConfirmed(e1);
            
        }

        /// <summary>
        /// 设置筛选参数
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private RENNOTIA.Bll.Filter.IFilter SetFilter(List<string> values, RENNOTIA.Model.SearchSign search)
        {
            // f stays null for any search type and column name pair that none of the cases below
            // match.
            RENNOTIA.Bll.Filter.IFilter f = null;
            switch (tabType)
            {
                case EMAdvanceSearchType.ShadowKeyword:
                case EMAdvanceSearchType.MobileShadowKeyword:
                  
                    // Shadow keyword types filter only quality, visibility and status columns. The
                    // first two use the generic multi-select filter on DBField.
                    switch (filterSettings.ColName)
                    {
                        case "C_CpcQuality":
                        case "C_IsShow":
                        
                            f = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, SearchSign.Include, values, tabType);
                            break;
                        case "C_Status":
                            
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                    }
                    break;

                case EMAdvanceSearchType.Keyword:
                  

                    // Keyword columns take the field name from DBField rather than deriving it
                    // from the column name.
                    switch (filterSettings.ColName)
                    {
                        case "C_MatchType":
                        case "C_CpcQuality":
                        case "C_CpcMobileQuality":
                        case "C_IsShow":
                        
                            f = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, SearchSign.Include, values, tabType);
                            break;
                        case "C_Status":
                           
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                        // Group status is filtered through a join: the group's Status field is
                        // matched against the values and linked to keywords through Groupuuid.
                        case "C_GroupStatus":
                            //  关键词添加分组状态的筛选。
                            f = new RENNOTIA.Bll.Filter.JoinNameFilter(EMAdvanceSearchType.Group, "Status", search, values, "Groupuuid", EMAdvanceSearchType.Keyword, SearchSign.Include);
                            break;
                    }
                    break;

                case EMAdvanceSearchType.Idea:
                  
                    switch (filterSettings.ColName)
                    {
                        // Here the field name comes from dropping the "C_" prefix, so "C_Status"
                        // becomes "Status".
                        case "C_Status":
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        // The shadow filter targets the Status field for shadow idea rows.
                        case "C_ShadowIdea":
                            f = new RENNOTIA.Bll.Filter.ShadowFilter("Status", values, tabType);
                            break;
                        case "C_GroupStatus":
                            f = new RENNOTIA.Bll.Filter.JoinNameFilter(EMAdvanceSearchType.Group, "Status", search, values, "Groupuuid", EMAdvanceSearchType.Idea, SearchSign.Include);
                            break;
                        case "C_Quality":
                            // The field and search type are written out directly; inside this
                            // branch tabType is already Idea, so they match what the other
                            // branches pass.
                            f = new RENNOTIA.Bll.Filter.MutiSelectFilter("Quality", SearchSign.Include, values, EMAdvanceSearchType.Idea);
                            break;
                        case "C_Preference":
                            f = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, SearchSign.Include, values, tabType);
                            break;

                    }
                    break;
                case EMAdvanceSearchType.ExtraIdea:
                   
                    switch (filterSettings.ColName)
                    {
                        // Sub-chain, picture and device-type columns share StatusFilter, each on
                        // its column name without the "C_" prefix, for example "C_PicStatus"
                        // becomes "PicStatus".
                        case "C_SubchainStatus":
                        case "C_PicStatus":
                        case "C_DeviceType":
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_Validity":
                            f = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.ColName.Replace("C_", ""), SearchSign.Include, values, tabType);
                            break;
                        // The two extra shadow columns map to separate shadow status fields, one
                        // for sub-chains and one for pictures.
                        case "C_ExtraShadowIdeaSubchain":
                            f = new RENNOTIA.Bll.Filter.ShadowFilter("ShadowSubchainStatus", values, tabType);
                            break;
                        case "C_ExtraShadowIdeaPic":
                            f = new RENNOTIA.Bll.Filter.ShadowFilter("ShadowPicStatus", values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.CommonKey:
                   
                    // Common keys support a plain status filter and a shadow status filter, both
                    // on the Status field.
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_ShadowStatus":
                            f = new RENNOTIA.Bll.Filter.ShadowFilter("Status", values, tabType);
                            break;

                    }
                    break;
                case EMAdvanceSearchType.ShadowIdea:
                case EMAdvanceSearchType.MobileShadowIdea:
                  
                    // Shadow idea types add a style filter, which is built from the values alone.
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_ShadowStatus":
                            f = new RENNOTIA.Bll.Filter.ShadowFilter("Status", values, tabType);
                            break;
                        case "C_Style":
                            f = new RENNOTIA.Bll.Filter.StyleFilter(values);
                            break;

                    }
                    break;
                case EMAdvanceSearchType.Plan:
                   
                    switch (filterSettings.ColName)
                    {
                        // The negative-words filter takes only the values; no field name or search
                        // type is passed.
                        case "C_NegativeWordsStates":
                            f = new RENNOTIA.Bll.Filter.NegativeWordsFilter(values);
                            break;
                        case "C_Status":
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;

                    }
                    break;
                case EMAdvanceSearchType.Group:
                   
                    // Groups filter only on status, using DBField.
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":                         
                            f = new RENNOTIA.Bll.Filter.StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                    }
                    break;

            }
            // Only a filter that was actually built is stored, so unmatched combinations leave
            // ExceuteFilters unchanged.
            if (f != null)
            {
                // The dictionary is keyed by column name, and Dictionary.Add throws
                // ArgumentException if that key is already present, as after an earlier successful
                // confirm on the same instance.
                this.ExceuteFilters.Add(filterSettings.ColName, f);
             
            }
            return f;
        }


    }
}
