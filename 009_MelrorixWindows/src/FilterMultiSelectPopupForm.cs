/*
 * Shows a popup list of checkboxes, one for each label in the filter settings' field mappings, and
 * turns the ticked ones into a filter for the current search tab. When the popup is built, a box
 * is pre-ticked if its mapped value is already in the current filter for its column in that tab's
 * static store. If nothing is ticked on confirm, that column's filter is removed from the store
 * and data is reloaded. Otherwise a filter object is chosen by tab and column, stored in
 * ExceuteFilters and passed to listeners through the base confirm event. The constructor must set
 * its fields before building the checkboxes, because that step reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.Windows.Properties;

namespace Melrorix.Windows
{
    /// <summary>
    /// 简单的多选筛选
    /// </summary>
    public class FilterMultiSelectPopupForm : FilterPopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnItems;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TableLayoutPanel tplMain;
        private Melrorix.Windows.MyControl.Filter.FilterTemplateClickControl filterTemplateClickControl1;

        /// <summary>
        /// Overload without counts: it passes a null statusCount, so each checkbox shows its plain
        /// label.
        /// </summary>
        public FilterMultiSelectPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings, bool enabled = true)
            : this(type, filterDescription, filterSettings, null, enabled) { }

        /// <summary>
        /// Filters built by this popup instance, keyed by column name (ColName). SetFilter adds to
        /// it and it is the payload of the confirm event.
        /// </summary>
        Dictionary<string, BaseFilter> ExceuteFilters = new Dictionary<string, BaseFilter>();

        /// <summary>
        /// Maps a database value to a display count. The constructor replaces the initializer with
        /// its argument, so this can be null, which means no counts are shown.
        /// </summary>
        Dictionary<string, string> statusCount = new Dictionary<string, string>();

        string filterDescription = string.Empty;

        FilterMultiSelectType filterSettings = new FilterMultiSelectType();

        /// <summary>
        /// The default is overwritten by the constructor. It selects which static CurrentFilters
        /// store is read and edited, and which filter classes SetFilter can build.
        /// </summary>
        EMAdvanceSearchType tabType = EMAdvanceSearchType.KEYWORD;

        /// <param name="filterDescription"></param>
        /// <param name="filterSettings"></param>
        /// <param name="statusCount">不同状态下的计数，如果为null，则不显示计数</param>
        public FilterMultiSelectPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings, Dictionary<string, string> statusCount, bool enabled = true)
        {
            // These fields are assigned before InitializeComponent and
            // InitializeFilterInformation. The checkbox builder reads filterSettings, statusCount
            // and tabType, so moving these lines after it would leave it working from defaults or
            // null.
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.statusCount = statusCount;
            tabType = type;            
            InitializeComponent();

            // Replaces the designer placeholder text with the caller's description.
            lbDescription.Text = filterDescription;

            // This must run after InitializeComponent, because it adds controls to pnItems and
            // resizes both pnItems and the form.
            InitializeFilterInformation();

            //分析师报告的筛选器可以保存
            bool isAnalysaerMode = BAccount.CurrentAdType == MelrorixAdTypes.Analysaer;            

            // Saving or applying templates is enabled only when all three hold: the account is in
            // Analysaer mode, the caller did not pass enabled = false, and the tab is KEYWORD,
            // IDEA, Plan or Group. Every other case leaves the control present but disabled.
            filterTemplateClickControl1.Enabled = isAnalysaerMode && enabled && (type == EMAdvanceSearchType.KEYWORD || type == EMAdvanceSearchType.IDEA || type == EMAdvanceSearchType.Plan || type == EMAdvanceSearchType.Group);

            // Passes the real column name, database field and tab type to the template control.
            // These come after the designer's placeholder values (null names, Plan type).
            filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
        }

        /// <summary>
        /// 显示过滤信息
        /// </summary>
        private void InitializeFilterInformation()
        {
            // This first checkbox is never added to the panel. It only matters when FieldMappings
            // is empty, since the height formula after the loop then multiplies its height by
            // zero.
            CheckBox chCount = new CheckBox();
            Point pt = new Point(0, 0);
            // Checkboxes are stacked top-down from (0,0). Each one's Tag keeps the display label,
            // which the confirm handler uses to look the database value back up in FieldMappings.
            foreach (string s in filterSettings.FieldMappings.Keys)
            {
                string value = filterSettings.FieldMappings[s];
                chCount = new CheckBox();
                chCount.AutoSize = true;

                // With counts, a label whose value has no entry still shows "(0)". Example:
                // mapping "Active" → "1" with statusCount {"1": "12"} gives "Active (12)". Without
                // an entry it gives "Active (0)".
                if (statusCount != null)
                {
                    if (statusCount.ContainsKey(value))
                    {
                        chCount.Text = string.Format("{0} ({1})", s, statusCount[value]);
                    }
                    else
                    {
                        chCount.Text = string.Format("{0} ({1})", s, 0);
                    }
                }
                else
                {
                    chCount.Text = s;
                }

                chCount.Tag = s;
                chCount.Location = pt;
                // Pre-ticks the box only when the tab's store already holds a filter for this
                // column and that filter's ScValues contains this mapped value. Tab types not
                // listed here leave every box unticked.
                switch (tabType)
                {
                    case EMAdvanceSearchType.SuperCrownkeyword:
                        if (BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.MobileSuperCrownkeyword:
                        if (BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.CrownCommonKey:
                        if (BCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BCrownCommonKey.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.MobileCrwonCommonKey:
                        if (BMobileCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BMobileCrownCommonKey.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    // Mobile and desktop crown lists share the single BCrownList store.
                    case EMAdvanceSearchType.Mobilecrownlist:
                    case EMAdvanceSearchType.Crownlist:
                        if (BCrownList.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BCrownList.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.MobileSuperCrownidea:
                        if (BMobileSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BMobileSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.SuperCrownidea:
                        if (BSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BSuperCrownidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.Extraidea:
                        if (BExtraidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BExtraidea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.IDEA:
                        // For the colour column, the colour swatch and its label are drawn before
                        // Checked is set. This relies on the checkbox Text already having been set
                        // above, because InitColorImage copies it.
                        if (filterSettings.ColName == "C_Color")
                        {
                            InitColorImage(MyConvert.ToInt(filterSettings.FieldMappings[s]), chCount, pt);
                        }

                        if (BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BIdea.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.KEYWORD:
                        if (filterSettings.ColName == "C_Color")
                        {
                            InitColorImage(MyConvert.ToInt(filterSettings.FieldMappings[s]), chCount, pt);
                        }

                        if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BKeyWord.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.InputStyle:
                        if (BInputStyle.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BInputStyle.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.InputStyleBind:
                        if (BInputStyleBind.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BInputStyleBind.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.Group:
                        if (BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BGroup.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                    case EMAdvanceSearchType.Plan:
                        if (BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                        {
                            chCount.Checked = BPlan.CurrentFilters[filterSettings.ColName].ScValues.Contains(filterSettings.FieldMappings[s]);
                        }
                        break;
                }
                // Moves the next row down by the height of the checkbox just placed, so rows never
                // overlap.
                pt = new Point(pt.X, pt.Y + chCount.Height);
                pnItems.Controls.Add(chCount);
            }
            // Sizes the panel from the last checkbox's height. Example: 4 mappings at 16 pixels
            // each gives 4*16+5 = 69, and the form becomes 69+110 = 179. With no mappings the
            // panel is 5 high and the form 115. The extra 110 leaves room for the description row
            // and the button area around the list.
            pnItems.Height = (filterSettings.FieldMappings.Count) * chCount.Height + 5;
            this.Height = pnItems.Height + 110;
        }

        /// <summary>
        /// 颜色初始化
        /// </summary>
        private void InitColorImage(int colorValue, CheckBox chBox, Point pt)
        {
            // A value of 0 leaves the checkbox untouched, showing its normal text and no swatch.
            if (colorValue == 0)
            {
                return;
            }
            // Draws a 14x14 swatch 25 pixels right of the row start and a copy of the text 50
            // pixels right, both on the checkbox's row. These are separate controls in pnItems,
            // and the confirm handler skips them because they are not checkboxes.
            PictureBox pb = new PictureBox();
            pb.Size = new System.Drawing.Size(14, 14);
            pb.Location = new Point(pt.X + 25, pt.Y + 3);

            // White text on the checkbox blends into the white background inherited from the main
            // table, so the Label created next carries the visible text beside the swatch.
            chBox.ForeColor = Color.White;

            Label lb = new Label();
            lb.Text = chBox.Text;
            lb.Location = new Point(pt.X + 25 + 25, pt.Y + 1);

            // Only values 1 to 5 get an image. Any other non-zero value still adds an empty
            // picture box and the text label.
            switch (colorValue)
            {
                case 1: //红
                    pb.Image = Resources.color_red;
                    break;
                case 2: //蓝
                    pb.Image = Resources.color_blue;
                    break;
                case 3: //黄
                    pb.Image = Resources.color_yellow;
                    break;
                case 4: //绿
                    pb.Image = Resources.color_green;
                    break;
                case 5: //灰
                    pb.Image = Resources.color_gray;
                    break;
            }

            pnItems.Controls.Add(pb);
            pnItems.Controls.Add(lb);
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel only hides the popup. It leaves the tab's filters and ExceuteFilters as they
            // were.
            if (this.Popup != null) this.Popup.Visible = false;
        }

        /// <summary>
        /// 确定
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            // The popup is hidden first, so it closes on both the clear path and the apply path.
            if (this.Popup != null) this.Popup.Visible = false;
            List<string> lists = new List<string>();
            List<string> result = new List<string>();
            // Collects two parallel lists from ticked boxes: the display labels (from Tag) for the
            // summary text, and their mapped database values for the filter.
            foreach (Control ctl in pnItems.Controls)
            {
                CheckBox checkBox = ctl as CheckBox;
                if (checkBox != null && checkBox.Checked)
                {
                    string name = checkBox.Tag.ToString();
                    lists.Add(name);
                    result.Add(filterSettings.FieldMappings[name]);
                }
            }

            // Unticking everything means "no filter": the column's entry is removed from the tab's
            // store and a reload starts. The confirm event is not raised on this path.
            if (result.Count == 0)
            {
                RemoveCurrentFilter();

                //筛选器的清空默认重新拉取数据
                MyApplication.Loading();
                return;
            }

            ///放在各自的tab加入筛选条件            
            BaseFilter filter = SetFilter(result, SearchSign.Including);
            if (filter != null)
            {
                // The summary joins labels, not database values. Example: ticking "A" and "B"
                // gives "包含 A,B".
                filter.FilterShowText = "包含 " + string.Join(",", lists.ToArray());
            }

            // The event is raised even when SetFilter found no filter for this tab and column.
            // ExceuteFilters then carries whatever it already held.
            var eventArgs = new Melrorix.MyControl.FilterEventArgs(ExceuteFilters);
            base.OnFilterConfirmed(eventArgs);
            
        }

        /// <summary>
        /// 删除筛选器
        /// </summary>
        private void RemoveCurrentFilter()
        {
            // Uses the same tab-to-store mapping as the pre-tick switch, so clearing affects the
            // store that the checkboxes were read from. The ContainsKey guard makes a missing
            // entry a no-op.
            switch (tabType)
            {
                case EMAdvanceSearchType.SuperCrownkeyword:
                    if (BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BSuperCrownkeyword.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.MobileSuperCrownkeyword:
                    if (BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BMobileSuperCrownkeyword.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.CrownCommonKey:
                    if (BCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BCrownCommonKey.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.MobileCrwonCommonKey:
                    if (BMobileCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BMobileCrownCommonKey.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.Mobilecrownlist:
                case EMAdvanceSearchType.Crownlist:
                    if (BCrownList.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BCrownList.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.MobileSuperCrownidea:
                    if (BMobileSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BMobileSuperCrownidea.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.SuperCrownidea:
                    if (BSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BSuperCrownidea.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.Extraidea:
                    if (BExtraidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BExtraidea.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.IDEA:
                    if (BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BIdea.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.KEYWORD:
                    if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BKeyWord.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.InputStyle:
                    if (BInputStyle.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BInputStyle.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.InputStyleBind:
                    if (BInputStyleBind.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BInputStyleBind.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.Group:
                    if (BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BGroup.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
                case EMAdvanceSearchType.Plan:
                    if (BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        BPlan.CurrentFilters.Remove(filterSettings.ColName);
                    }
                    break;
            }
        }

        /// <summary>
        /// 设置筛选条件
        /// </summary>
        /// <param name="values">数据库中的取值</param>
        private BaseFilter SetFilter(List<string> values, SearchSign search)
        {
            // Chooses a filter class by tab first, then by column. The field name comes from one
            // of three places: DBField, ColName with "C_" removed ("C_Status" → "Status"), or a
            // fixed name such as "ShadowPicStatus". Any tab and column pair not listed leaves
            // filter null, and nothing is stored.
            BaseFilter filter = null;
            switch (this.tabType)
            {
                case EMAdvanceSearchType.SuperCrownkeyword:
                case EMAdvanceSearchType.MobileSuperCrownkeyword:
                    switch (filterSettings.ColName)
                    {                        
                        case "C_CpcQuality":
                        case "C_IsShow":
                            // Here the search parameter is ignored and Including is always passed.
                            // Only the JoinNameFilter cases use search.
                            filter = new MutiSelectFilter(filterSettings.DBField, SearchSign.Including, values, tabType);
                            break;
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.DBField, values,tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.KEYWORD:    //关键词
                    switch (filterSettings.ColName)
                    {
                        case "C_MatchType":
                        case "C_CpcQuality":
                        case "C_CpcMobileQuality":
                        case "C_IsShow":
                        case "C_Color":
                            filter = new MutiSelectFilter(filterSettings.DBField, SearchSign.Including, values, tabType);
                            break;
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                        case "C_GroupStatus":
                            // Group status on the keyword tab is built as a JoinNameFilter. It
                            // names the Group search type and its "Status" field, the "Groupuuid"
                            // key, and KEYWORD as the tab being filtered.
                            filter = new JoinNameFilter(EMAdvanceSearchType.Group, "Status", search, values, "Groupuuid", EMAdvanceSearchType.KEYWORD, SearchSign.Including);
                            break;
                    }
                    break;               
                case EMAdvanceSearchType.IDEA:
                    switch (filterSettings.ColName)
                    {
                        case "C_Color":
                        case "C_Preference":
                            filter = new MutiSelectFilter(filterSettings.DBField, SearchSign.Including, values, tabType);
                            break;
                        case "C_Status":
                            // Unlike the keyword branch, IDEA status takes its field name from
                            // ColName rather than DBField.
                            filter = new StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_ShadowIdea":
                            filter = new ShadowFilter("Status", values, tabType);
                            break;
                        case "C_GroupStatus":
                            filter = new JoinNameFilter(EMAdvanceSearchType.Group, "Status", search, values, "Groupuuid", EMAdvanceSearchType.IDEA, SearchSign.Including);
                            break;
                        case "C_Quality":
                            // The field name and tab are fixed here instead of coming from
                            // filterSettings and tabType.
                            filter = new MutiSelectFilter("Quality", SearchSign.Including, values, EMAdvanceSearchType.IDEA);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Extraidea:
                    switch (filterSettings.ColName)
                    {
                        case "C_SubchainStatus":
                        case "C_PicStatus":
                            filter = new StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_Validity":
                        case "C_DeviceType":
                            filter = new MutiSelectFilter(filterSettings.ColName.Replace("C_", ""), SearchSign.Including, values, tabType);
                            break;
                        case "C_ExtraShadowIdeaSubchain":
                            filter = new StatusFilter("ShadowSubchainStatus", values, tabType);
                            break;
                        case "C_ExtraShadowIdeaPic":
                            filter = new StatusFilter("ShadowPicStatus", values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.CrownCommonKey:
                case EMAdvanceSearchType.MobileCrwonCommonKey:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                        case "C_ShadowStatus":
                            filter = new ShadowFilter("Status", values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Mobilecrownlist:
                case EMAdvanceSearchType.Crownlist:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                        case "C_ShadowStatus":
                            filter = new ShadowFilter("Status", values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.SuperCrownidea:
                case EMAdvanceSearchType.MobileSuperCrownidea:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_ShadowStatus":
                            filter = new ShadowFilter("Status", values, tabType);
                            break;
                        case "C_Style":
                            // The style filter receives only the chosen values, with no field name
                            // or tab.
                            filter = new StyleFilter(values);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.InputStyle:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.ColName.Replace("C_", ""), values, tabType);
                            break;
                        case "C_ShadowStatus":
                            filter = new ShadowFilter("Status", values, tabType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.InputStyleBind:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            // For bindings, status comes from the InputStyle tab through the
                            // "Styleuuid" key.
                            filter = new JoinNameFilter(EMAdvanceSearchType.InputStyle, "Status", search, values, "Styleuuid", EMAdvanceSearchType.InputStyleBind, SearchSign.Including);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Group:
                case EMAdvanceSearchType.Plan:
                    switch (filterSettings.ColName)
                    {
                        case "C_Status":
                            filter = new StatusFilter(filterSettings.DBField, values, tabType);
                            break;
                        case "C_NegativeWordsStates":
                            // Group and Plan share these branches. The negative-words filter
                            // receives only the values and tabType.
                            filter = new NegativeWordsFilter(values, tabType);
                            break;
                    }
                    break;
            }
            // The result is stored under the column name, which is the same key the stores and
            // RemoveCurrentFilter use.
            if (filter != null)
            {
                ExceuteFilters.Add(filterSettings.ColName, filter);
            }
            return filter;
           
        }

        /// <summary>
        /// Forwards the template control's apply event to the base class, which handles it.
        /// </summary>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            base.OnFilterTemplateApply();
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row table padded by 10-pixel side columns: the description in a fixed
        /// 35-pixel row, pnItems (filled later with checkboxes) in the middle, and below it a
        /// separator line, the template control and the confirm and cancel buttons. Texts and
        /// search info set here are placeholders that the constructor replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.tplMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbDescription = new System.Windows.Forms.Label();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.filterTemplateClickControl1 = new Melrorix.Windows.MyControl.Filter.FilterTemplateClickControl();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.pnItems = new System.Windows.Forms.Panel();
            this.tplMain.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tplMain
            // 
            this.tplMain.AutoSize = true;
            this.tplMain.BackColor = System.Drawing.Color.White;
            this.tplMain.ColumnCount = 3;
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tplMain.Controls.Add(this.lbDescription, 1, 0);
            this.tplMain.Controls.Add(this.tlpButtons, 1, 2);
            this.tplMain.Controls.Add(this.pnItems, 1, 1);
            this.tplMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplMain.Location = new System.Drawing.Point(3, 3);
            this.tplMain.Margin = new System.Windows.Forms.Padding(0);
            this.tplMain.Name = "tplMain";
            this.tplMain.RowCount = 3;
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplMain.Size = new System.Drawing.Size(193, 164);
            this.tplMain.TabIndex = 0;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(10, 10);
            this.lbDescription.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(41, 12);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "状态：";
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.label13, 0, 0);
            this.tlpButtons.Controls.Add(this.filterTemplateClickControl1, 0, 1);
            this.tlpButtons.Controls.Add(this.flpButtons, 0, 2);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(10, 35);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 3;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpButtons.Size = new System.Drawing.Size(173, 129);
            this.tlpButtons.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(208, 219, 225);
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(167, 1);
            this.label13.TabIndex = 25;
            // 
            // filterTemplateClickControl1
            // 
            this.filterTemplateClickControl1.ColumnName = null;
            this.filterTemplateClickControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterTemplateClickControl1.FieldName = null;
            this.filterTemplateClickControl1.Location = new System.Drawing.Point(0, 1);
            this.filterTemplateClickControl1.Margin = new System.Windows.Forms.Padding(0);
            this.filterTemplateClickControl1.Name = "filterTemplateClickControl1";
            this.filterTemplateClickControl1.SearchType = EMAdvanceSearchType.Plan;
            this.filterTemplateClickControl1.Size = new System.Drawing.Size(173, 30);
            this.filterTemplateClickControl1.TabIndex = 27;
            this.filterTemplateClickControl1.FilterTemplateApplyEvent += new System.EventHandler(this.filterTemplateClickControl1_FilterTemplateApplyEvent);
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(5, 31);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(168, 98);
            this.flpButtons.TabIndex = 26;
            // 
            // btConfirm
            // 
            this.btConfirm.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btConfirm.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btConfirm.Location = new System.Drawing.Point(3, 3);
            this.btConfirm.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(75, 23);
            this.btConfirm.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btConfirm.TabIndex = 27;
            this.btConfirm.Text = "确定";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(84, 3);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 28;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pnItems
            // 
            this.pnItems.AutoSize = true;
            this.pnItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnItems.Location = new System.Drawing.Point(10, 35);
            this.pnItems.Margin = new System.Windows.Forms.Padding(0);
            this.pnItems.Name = "pnItems";
            this.pnItems.Size = new System.Drawing.Size(173, 1);
            this.pnItems.TabIndex = 2;
            // 
            // FilterMultiSelectPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tplMain);
            this.Name = "FilterMultiSelectPopupForm";
            this.Size = new System.Drawing.Size(199, 170);
            this.tplMain.ResumeLayout(false);
            this.tplMain.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
