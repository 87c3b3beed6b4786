/*
 * Provides a multi-select filter whose UI is a FilterMultiSelectControl. The base GetControl
 * creates the control and then calls AfterCreateControl, which seeds it with FieldDescription and
 * the comma-split saved content. GetContent and GetFilter read the current selection back as
 * key/value pairs. Keys become the display text, and values are passed to a filter class that
 * SetFilter picks by search type and ColumnName. Both readers use this.control, which only
 * GetControl assigns, so GetControl must run first; SetContent only takes effect if it is called
 * before that first GetControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.BizConstants;

namespace Melrorix.Windows.MyControl.Filter
{
    public class MultiSelectFilterProvider : FilterProvider
    {
        #region 实现

        /// <summary>
        /// 获取内容
        /// </summary>
        /// <returns></returns>
        public override string GetContent()
        {
            // The as-cast gives null if the control is unset or of another type, so this method
            // relies on GetControl having created a FilterMultiSelectControl.
            FilterMultiSelectControl control = this.control as FilterMultiSelectControl;
            Dictionary<string, string> selectValues = control.GetSelectValues();
            // Joins the values, not the keys, with commas; selected values "1" and "2" give "1,2".
            // This is the same format AfterCreateControl splits, so the string can be passed back
            // through SetContent to restore the selection.
            return String.Join(",", selectValues.Values);
           
        }

        /// <summary>
        /// 获取过滤筛选
        /// </summary>
        /// <returns></returns>
        public override BaseFilter GetFilter()
        {
            // Uses the SearchType property that was set on the provider.
            return GetFilter(this.SearchType);
        }


        /// <summary>
        /// 获取过滤筛选
        /// </summary>
        /// <returns></returns>
        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            BaseFilter filter = null;
            List<string> contents = new List<string>();
            List<string> values = new List<string>();
            // The sign is fixed to Include and its text to "=", matching the single entries of
            // GetSearchSigns and GetSearchSignDescriptions; selectSearchSignIndex is not consulted
            // here.
            SearchSign search = SearchSign.Include;
            string seachSignDescription = "=";
            FilterMultiSelectControl control = this.control as FilterMultiSelectControl;
            Dictionary<string, string> selectValues = control.GetSelectValues();
            // A Dictionary's Keys and Values enumerate in matching order, so contents[i] is the
            // display text for values[i].
            contents = selectValues.Keys.ToList();
            values = selectValues.Values.ToList();
            // An empty selection yields a NoneFilter rather than null.
            if (values.Count <= 0)
            {
                filter = new NoneFilter();
            }
            else
            {
                // Can return null when the searchType and ColumnName pair matches no case in
                // SetFilter.
                filter = SetFilter(values, search, searchType);
            }

            // Guards the null that SetFilter can return; the caller then receives null with no
            // display text set.
            if (filter != null)
            {

                // With FieldDescription "Status" and selected keys "A" and "B", the text becomes
                // "Status = A,B".
                filter.FilterShowText = FieldDescription + " " + seachSignDescription + " " + String.Join(",", contents.ToArray());
            }
            return filter;
        }
        #endregion

        #region 子类实现

        /// <summary>
        /// Outer switch on the search type, inner switch on ColumnName; any pair not listed returns
        /// null. The field name comes from one of three sources depending on the case: the
        /// FieldName property, ColumnName with "C_" removed, or a literal string.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, SearchSign search, EMAdvanceSearchType searchType)
        {
            BaseFilter filter = null;
            switch (searchType)
            {
                case EMAdvanceSearchType.Word:
                case EMAdvanceSearchType.WordMobile:
                    switch (ColumnName)
                    {
                        case "C_CpcQuality": //>评估状态，FieldName = CpcQuality
                        case "C_IsShow": //> 推广标记，FieldName = IsShow
                            // Uses the FieldName property as set on the provider, not a name
                            // derived from ColumnName.
                            filter = new MutiSelectFilter(FieldName, SearchSign.Include, values, searchType); 
                            break;
                        case "C_Status": //> 推广状态，FieldName = Status
                            filter = new StatusFilter(FieldName, values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.PcGroup:
                    switch (ColumnName)
                    {
                        case "C_MatchType": //>匹配方式，FieldName = MatchType
                        case "C_CpcQuality": //>评估状态，FieldName = CpcQuality
                        case "C_CpcMobileQuality": //>评估状态，FieldName = CpcQualityMobile
                        case "C_IsShow": //> 推广标记，FieldName = IsShow
                            filter = new MutiSelectFilter(FieldName, SearchSign.Include, values, searchType); 
                            break;
                        case "C_Status": //> 推广组状态，FieldName = Status
                            filter = new StatusFilter(FieldName, values, searchType);
                            break;
                        case "C_GroupStatus": //>推广状态，FieldName = Campaign.Status
                            // Builds the filter against Campaign365's "Status" field and passes
                            // "Groupuuid" and PcGroup as further arguments, so the filter names a
                            // different search type from the one being filtered.
                            filter = new JoinNameFilter(EMAdvanceSearchType.Campaign365, "Status",
                                search, values, "Groupuuid", EMAdvanceSearchType.PcGroup,
                                SearchSign.Include);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Unit:
                    switch (ColumnName)
                    {
                        case "C_Status": //>推广单元状态，FieldName = Status
                            // Derives the field from ColumnName: "C_Status" becomes "Status", and
                            // the FieldName property is ignored.
                            filter = new StatusFilter(ColumnName.Replace("C_", ""), values, searchType);
                            break;
                        case "C_ShadowIdea": //>影子创意，FieldName = ShadowIdeaState
                            filter = new ShadowFilter("Status", values, searchType);
                            break;
                        case "C_GroupStatus": //>推广状态，FieldName = Campaign.Status
                            filter = new JoinNameFilter(EMAdvanceSearchType.Campaign365, "Status",
                                search, values, "Groupuuid", EMAdvanceSearchType.Unit,
                                SearchSign.Include);
                            break;
                        case "C_Quality": //>质量度，FieldName = Quality
                            // Field "Quality" and search type Unit are hard-coded rather than
                            // taken from FieldName and searchType.
                            filter = new MutiSelectFilter("Quality", SearchSign.Include, values, EMAdvanceSearchType.Unit); 
                            break;
                        case "C_Preference": //>均衡首选，FieldName = Preference
                            filter = new MutiSelectFilter(FieldName, SearchSign.Include, values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Idea:
                    switch (ColumnName)
                    {
                        case "C_SubchainStatus": //>子链状态，FieldName = ExtraSubchainStatus 
                        case "C_PicStatus": //>图片状态，FieldName = ExtraPicStatus
                            // "C_SubchainStatus" becomes "SubchainStatus" and "C_PicStatus"
                            // becomes "PicStatus".
                            filter = new StatusFilter(ColumnName.Replace("C_", ""), values, searchType);
                            break;
                        case "C_Validity": //>有效性，FieldName = Valid
                        case "C_DeviceType": //> 移动设备创意类型，FieldName = DeviceType
                            filter = new MutiSelectFilter(ColumnName.Replace("C_", ""), SearchSign.Include, values, searchType);
                            break;
                        case "C_ExtraShadowIdeaSubchain": //>影子子链状态，FieldName =ShadowSubchainStatus
                            filter = new StatusFilter("ShadowSubchainStatus", values, searchType);
                            break;
                        case "C_ExtraShadowIdeaPic": //>影子图片状态，FieldName =ExtraShadowPicStatus
                            filter = new StatusFilter("ShadowPicStatus", values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Keyword:
                case EMAdvanceSearchType.KeywordMobile:
                    switch (ColumnName)
                    {
                        case "C_Status": //>推广关键词状态，FieldName = Status
                            filter = new StatusFilter(FieldName, values, searchType);
                            break;
                        case "C_MatchType": //>关键词匹配方式，FieldName = MatchType (FilterParse offers it under Keyword)
                            filter = new MutiSelectFilter(FieldName, SearchSign.Include, values, searchType);
                            break;
                        case "C_ShadowStatus": //>影子关键词,FieldName = ShadowIdeaState
                            filter = new ShadowFilter("Status", values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.KeywordExcludeWord:
                case EMAdvanceSearchType.KeywordExcludeWordMobile:
                    switch (ColumnName)
                    {
                        case "C_Status": //>推广关键词状态，FieldName = Status
                            filter = new StatusFilter(FieldName, values, searchType); 
                            break;
                        case "C_ShadowStatus": //>影子关键词,FieldName = ShadowIdeaState
                            filter = new ShadowFilter("Status", values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.PcMirror:
                case EMAdvanceSearchType.MoblieMirror:
                    switch (ColumnName)
                    {
                        case "C_Status": //>关键词状态，FieldName = Status
                            filter = new StatusFilter(ColumnName.Replace("C_", ""), values, searchType);
                            break;
                        case "C_ShadowStatus": //>关键词状态，FieldName = Status 
                            filter = new ShadowFilter("Status", values, searchType);
                            break;
                        case "C_Style": //>关键词状态，FieldName = Status 
                            // StyleFilter receives only the selected values, with no field name or
                            // search type.
                            filter = new StyleFilter(values); 
                            break;
                    }
                    break;
                case EMAdvanceSearchType.Campaign365:
                case EMAdvanceSearchType.CampaignMobile:
                    switch (ColumnName)
                    {
                        case "C_NegativeWordsStates": //>否定词，FieldName = NegativeWordsStates
                            filter = new NegativeWordsFilter(values, searchType);
                            break;
                        // Both column names fall through to the same StatusFilter on the literal
                        // field "Status".
                        case "C_GroupStatus":
                        case "C_Status": //>推广单元状态，FieldName = Status
                            filter = new StatusFilter("Status", values, searchType);
                            break;
                    }
                    break;
                case EMAdvanceSearchType.UnitAll:
                    // UnitAll always yields a NoneFilter, whatever is selected, so no values reach
                    // a filter for this type.
                    filter = new NoneFilter();
                    break;
            }
            return filter;
        }

        /// <summary>
        /// 获取搜索标志描述
        /// </summary>
        /// <returns></returns>
        public override List<string> GetSearchSignDescriptions()
        {
            // Only one entry exists, at index 0, so the base lookups can index this list only with
            // -1 (the default) or 0.
            List<string> searchSignDescription = new List<string>();
            searchSignDescription.Add("="); //包含
            return searchSignDescription;
        }

        /// <summary>
        /// 创建完成控件后的操作
        /// </summary>
        protected override void AfterCreateControl()
        {

            FilterMultiSelectControl control = this.control as FilterMultiSelectControl;
            // When content is empty, null is passed in place of an initial selection.
            if (!string.IsNullOrEmpty(content))
            {
                // Splits without trimming: "1,2" gives "1" and "2", but "1, 2" gives "1" and " 2".
                List<string> contents = content.Split(',').ToList<string>();
                control.SetFieldDescription(this.FieldDescription, contents);
            }
            else
            {
                control.SetFieldDescription(this.FieldDescription, null);
            }
        }

        /// <summary>
        /// 创建控件
        /// </summary>
        /// <returns></returns>
        protected override Control CreateControl()
        {
            // Runs once per provider, because the base GetControl caches the result.
            return new
                FilterMultiSelectControl();
        }

        /// <summary>
        /// 获取搜索标志
        /// </summary>
        /// <returns></returns>
        protected override List<SearchSign> GetSearchSigns()
        {
            // Must stay the same length and order as GetSearchSignDescriptions, because the base
            // class indexes both lists with the same selectSearchSignIndex.
            List<SearchSign> searchSign = new List<SearchSign>();
            searchSign.Add(SearchSign.Include); //包含
            return searchSign;
        }
        #endregion
    }
}
