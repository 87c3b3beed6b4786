/*
 * A popup that offers two mutually exclusive choices for one column filter. The constructor labels
 * two radio buttons from the settings' mapping keys and restores which one is checked from the
 * filter currently stored for that column. It enables the template control only for mobile
 * accounts on the Plan, Group, Idea or Keyword tabs. Confirm hides the popup and maps the checked
 * button, by position, to a mapping value. SetFilter turns that value into a filter, stores it in
 * ExceuteFilters under the column name and the whole dictionary goes to OnFilterConfirmed. Cancel
 * only hides the popup, and applying a template is passed on to OnFilterTemplateApply.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Language;
using RENNOTIA.Bll.Filter;
using System.Linq;
namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterSingleSelectPopupForm : Melrorix.MyControl.FilterPopupForm
    {
        #region 声明变量
        private string filterDescription = string.Empty;
        /// <summary>
        /// Supplies the column name, database field and the mappings whose keys label the buttons
        /// and whose values become filter values, matched by index.
        /// </summary>
        private RENNOTIA.Model.FilterMultiSelectType filterSettings = new RENNOTIA.Model.FilterMultiSelectType();
        private RENNOTIA.Model.EMAdvanceSearchType tabType = RENNOTIA.Model.EMAdvanceSearchType.Keyword;
        /// <summary>
        /// Filled only by SetFilter, keyed by column name. Dictionary.Add throws ArgumentException
        /// if the key is already present, so it holds at most one filter, from the first confirm
        /// that built one.
        /// </summary>
        private Dictionary<string, BaseFilter> ExceuteFilters = new Dictionary<string, BaseFilter>();
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">搜索类型</param>
        /// <param name="filterDescription">显示标题对应属性设置文本</param>
        /// <param name="filterSettings">过滤器设置</param>
        public FilterSingleSelectPopupForm(RENNOTIA.Model.EMAdvanceSearchType type, string filterDescription, RENNOTIA.Model.FilterMultiSelectType filterSettings, bool enabled = true)
        {
            // Must run first, because the later lines set text on labels and radio buttons that
            // are created here.
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            this.lbDescription.Text = filterDescription;
            // Reads filterSettings and tabType, so it has to follow the assignments above.
            InitializeFilterInformation();
            // The template control is enabled only when all three hold: the current account ad
            // type is Mobile, the enabled argument is true, and the type is one of the four
            // listed.
            bool isFilterTemplateEnable = RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Mobile;
            this.filterTemplateClickControl1.Enabled = isFilterTemplateEnable && enabled && (type == RENNOTIA.Model.EMAdvanceSearchType.Plan || type == RENNOTIA.Model.EMAdvanceSearchType.Group ||
                type == RENNOTIA.Model.EMAdvanceSearchType.Idea || type == RENNOTIA.Model.EMAdvanceSearchType.Keyword);

            this.filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
        }
        #region 界面初始化
        /// <summary>
        /// 初始化筛选组件的内容
        /// </summary>
        private void InitializeFilterInformation()
        {
            List<string> values = filterSettings.FieldMappings.Keys.ToList();
            this.rdbtFirst.Text = values[0];
            this.rdbtSencond.Text = values[1];
            BaseFilter filter = null;
            // Looks up any filter already applied to this column in the static CurrentFilters of
            // the business class for this tab. A type not listed leaves filter null.
            switch (this.tabType)
            {
                case RENNOTIA.Model.EMAdvanceSearchType.SuperCrownkeyword:
                    if (RENNOTIA.Bll.BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BSuperCrownkeyword.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.MobileSuperCrownkeyword:
                    if (RENNOTIA.Bll.BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.CommonCrownkeyword:
                    if (RENNOTIA.Bll.BCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BCrownCommonKey.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.CommonMobileCrownkeyword:
                    if (RENNOTIA.Bll.BMobileCrownCommonKey.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BMobileCrownCommonKey.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                // Both of these types read the same BCrownList filter set.
                case RENNOTIA.Model.EMAdvanceSearchType.CrownCommonly:
                case RENNOTIA.Model.EMAdvanceSearchType.CommonCrownlist:
                    if (RENNOTIA.Bll.BCrownList.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BCrownList.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.MobileSuperCrownidea:
                    if (RENNOTIA.Bll.BMobileSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BMobileSuperCrownidea.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.SuperCrownidea:
                    if (RENNOTIA.Bll.BSuperCrownidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BSuperCrownidea.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.Extraidea:
                    if (RENNOTIA.Bll.BExtraidea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BExtraidea.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.Idea:
                    if (RENNOTIA.Bll.BIdea.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BIdea.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.Keyword:
                    if (RENNOTIA.Bll.BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BKeyWord.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.Group:
                    if (RENNOTIA.Bll.BGroup.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BGroup.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.Plan:
                    if (RENNOTIA.Bll.BPlan.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BPlan.CurrentFilters[filterSettings.ColName];
                    }
                    break;
                case RENNOTIA.Model.EMAdvanceSearchType.InputStyleBind:
                    if (RENNOTIA.Bll.BInputStyleBind.CurrentFilters.ContainsKey(filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BInputStyleBind.CurrentFilters[filterSettings.ColName];
                    }
                    break;
            }
            // With no stored filter the buttons keep their designer state, which sets no Checked
            // value, so neither is checked.
            if (filter == null)
            {
                return;
            }
            List<string> filterValues = filter.ScValues;
            // A stored filter with no values clears both buttons.
            if (filterValues.Count == 0)
            {
                this.rdbtFirst.Checked = false;
                this.rdbtSencond.Checked = false;
                return;
            }
            // Only a single stored value restores a choice. Two or more values leave the buttons
            // as the designer left them.
            if (filterValues.Count == 1)
            {
                // Without a condition there is no sign to interpret, so the buttons stay as they
                // are.
                ICondition condtionFilter = filter as ICondition;
                if (condtionFilter == null)
                {
                    return;
                }
                // The first button is checked when the sign test and the value test agree. Stored
                // first value with Equal gives true and true, so the first button is checked.
                // Stored first value with UnEqual gives false and true, so the second is checked.
                // Stored second value with Contain gives true and false, so the second is checked.
                bool forSignCondition = (condtionFilter.ScCondition == RENNOTIA.Model.SearchSign.Equal || condtionFilter.ScCondition == RENNOTIA.Model.SearchSign.Contain);
                bool forValue = filterValues[0] == filterSettings.FieldMappings.Values.ToList()[0];
                if (forSignCondition == forValue)
                {
                    this.rdbtFirst.Checked = true;
                    this.rdbtSencond.Checked = false;
                }
                else
                {
                    this.rdbtFirst.Checked = false;
                    this.rdbtSencond.Checked = true;
                }
            }
        }
        #endregion
        #region 界面事件处理函数
        /// <summary>
        /// 确认按钮响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            // The popup is hidden before any checks, so it closes even when no event follows.
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }
            List<string> values = filterSettings.FieldMappings.Values.ToList();
            // With no mapping values the method returns without raising the confirm event.
            if (values.Count <= 0)
            {
                return;
            }
            string title = string.Empty;
            List<string> selectValues = new List<string>();
            // If neither button is checked, title stays empty and SetFilter receives an empty
            // list.
            if (this.rdbtFirst.Checked)
            {
                title = this.rdbtFirst.Text;
                selectValues.Add(values[0].ToString());
            }
            else if (this.rdbtSencond.Checked)
            {
                title = this.rdbtSencond.Text;
                selectValues.Add(values[1].ToString());
            }
            // Equal is only the default sign; SetFilter may swap it for another sign or condition
            // depending on the column.
            BaseFilter filter = SetFilter(selectValues, RENNOTIA.Model.SearchSign.Equal);
            if (filter != null)
            {
                // The shown text is the prefix "等于 " followed by the checked button's label.
                filter.FilterShowText = "等于 " + title;
            }
            // The event carries the whole dictionary, not only the filter built just now.
            Melrorix.MyControl.FilterEventArgs args = new Melrorix.MyControl.FilterEventArgs(this.ExceuteFilters);
            OnFilterConfirmed(args);
        }
        /// <summary>
        /// 取消按钮响应函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel builds no filter and raises no event.
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }
        }
        /// <summary>
        /// Returns null, and stores nothing, when the tab type and column pair is not handled
        /// below.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, RENNOTIA.Model.SearchSign search)
        {
            BaseFilter filter = null;
            switch (tabType)
            {

                case RENNOTIA.Model.EMAdvanceSearchType.CommonCrownlist:
                case RENNOTIA.Model.EMAdvanceSearchType.CrownCommonly:
                case RENNOTIA.Model.EMAdvanceSearchType.SuperCrownkeyword:
                case RENNOTIA.Model.EMAdvanceSearchType.MobileSuperCrownkeyword:
                case RENNOTIA.Model.EMAdvanceSearchType.CommonCrownkeyword:
                case RENNOTIA.Model.EMAdvanceSearchType.CommonMobileCrownkeyword:
                case RENNOTIA.Model.EMAdvanceSearchType.MobileSuperCrownidea:
                case RENNOTIA.Model.EMAdvanceSearchType.SuperCrownidea:
                case RENNOTIA.Model.EMAdvanceSearchType.Extraidea:
                case RENNOTIA.Model.EMAdvanceSearchType.Idea:
                case RENNOTIA.Model.EMAdvanceSearchType.Keyword:
                case RENNOTIA.Model.EMAdvanceSearchType.Group:
                case RENNOTIA.Model.EMAdvanceSearchType.InputStyleBind:
                    // On these tabs only C_Pause and C_DeviceType produce a filter, built from the
                    // selected values unchanged.
                    switch (filterSettings.ColName)
                    {
                        case "C_Pause"://推广状态
                        case "C_DeviceType":
                            filter = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, search, values, tabType);
                            break;

                    }
                    break;
                // Plan uses its own column set, which adds schedule, region and budget handling.
                case RENNOTIA.Model.EMAdvanceSearchType.Plan://计划                
                switch (filterSettings.ColName)
                {
                    
                    case "C_Pause"://推广状态
                    case "C_joinUnion":
                        filter = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, search, values, tabType);
                        break;
                    case "C_ScheduleStates":
                    case "C_RegionsStates":
                        {
                            List<string> newvalues = values;
                            // If the selection contains "[]", the Equal sign and the values are
                            // kept. Any other selection becomes UnEqual against "[]". So choosing
                            // "[]" filters for equal to "[]", and choosing anything else filters
                            // for not equal to "[]".
                            if (!values.Contains("[]"))
                            {
                                search = RENNOTIA.Model.SearchSign.UnEqual;
                                newvalues = new List<string>() { "[]" };
                            }
                            filter = new RENNOTIA.Bll.Filter.MutiSelectFilter(filterSettings.DBField, search, newvalues, tabType);
                        }
                        break;
                    case "C_Budget":
                        {
                            RENNOTIA.Bll.Filter.Number number = new RENNOTIA.Bll.Filter.Number();
                            // Only whether "0" is among the values matters. "0" gives budget equal
                            // to 0, and anything else gives budget greater than 0, with 0 always
                            // as the bound.
                            if (values.Contains("0"))
                            {
                                number.Condition = RENNOTIA.Model.SearchSign.Equal;
                            }
                            else
                            {
                                number.Condition = RENNOTIA.Model.SearchSign.GreaterThan;
                            }
                            number.ColName = filterSettings.DBField;
                            number.FirstOrMin = "0";
                            filter = new RENNOTIA.Bll.Filter.NumberFilter(number, tabType);
                        }
                        break;
                }
                    break;
            }
            // Only a built filter is recorded, so a null result leaves ExceuteFilters unchanged.
            if (filter != null)
            {
                this.ExceuteFilters.Add(filterSettings.ColName, filter);
            }
            return filter;
        }
        #endregion

        /// <summary>
        /// Passes the template control's apply event on to the base form.
        /// </summary>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            OnFilterTemplateApply();
        }
    }
}
