/*
 * Turns saved filter configuration into FilterTemplate objects, using two static lookup tables
 * keyed by a field's display label. The static constructor fills both tables: one maps each label
 * to its FilterItemMeta (column, search type, control type and, for some entries, extra strings),
 * and the other lists labels that apply to several search levels at once. The public
 * GetFilterTemplateByConfig walks a template's saved conditions. For each condition it builds a
 * FilterProvider from the label's metadata, restores the saved sign and content, and adds the
 * resulting filter either once per listed level or once under the condition's own search type.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class FilterParse
    {
        /// <summary>
        /// Labels whose single saved condition expands into one filter per listed search level;
        /// every label here must also be a key of filterItemMetaDic, because building the provider
        /// looks the same label up there.
        /// </summary>
        private static Dictionary<string, List<EMAdvanceSearchType>> commonItemDic;
        /// <summary>
        /// Display label to field metadata; Dictionary.Add throws on a repeated key, so every label
        /// must be unique even when two entries share a column name, as the two negative-word
        /// entries do.
        /// </summary>
        private static Dictionary<string, FilterItemMeta> filterItemMetaDic;

        /// <summary>
        /// Both dictionaries must exist before the Init methods run because those methods call Add
        /// on them; this runs once, before the first use of the class.
        /// </summary>
        static FilterParse()
        {
            commonItemDic = new Dictionary<string, List<EMAdvanceSearchType>>();
            filterItemMetaDic = new Dictionary<string, FilterItemMeta>();
            InitCommonItemDic();
            InitFilterItemMeta();
        }

        private static void InitFilterItemMeta()
        {
            // Entries use different FilterItemMeta overloads: some pass a second leading string,
            // and two rate entries pass a trailing string; which property each fills is decided by
            // FilterItemMeta.
            filterItemMetaDic.Add("启用/暂停", new FilterItemMeta(EKeyWord.Pause.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.SingleSelect));
            filterItemMetaDic.Add("关键词名称", new FilterItemMeta(EKeyWord.Cpc.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.NameText));
            filterItemMetaDic.Add("关键词长度", new FilterItemMeta("CpcLength", "CpcLength([KeyWord].cpc)", EMAdvanceSearchType.Keyword, FilterControlType.NumberRange));
            filterItemMetaDic.Add("关键词状态", new FilterItemMeta(EKeyWord.Status.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("关键词能否展现", new FilterItemMeta(EKeyWord.IsShow.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("关键词出价", new FilterItemMeta(EKeyWord.Price.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.PriceRange));
            filterItemMetaDic.Add("关键词匹配方式", new FilterItemMeta(EKeyWord.MatchType.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("关键词默认访问URL", new FilterItemMeta("C_destinationUrl", EKeyWord.VisitUrl.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.UrlText));
            filterItemMetaDic.Add("关键词移动访问URL", new FilterItemMeta(EKeyWord.MobileVisitUrl.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.UrlText));
            filterItemMetaDic.Add("关键词转化", new FilterItemMeta(EKeyWord.ClickValue.ToString(), EMAdvanceSearchType.Keyword, FilterControlType.NumberRange));
            filterItemMetaDic.Add("创意标题", new FilterItemMeta(EIdea.Title.ToString(), EMAdvanceSearchType.Idea, FilterControlType.NameText));
            filterItemMetaDic.Add("创意描述1", new FilterItemMeta(EIdea.Description1.ToString(), EMAdvanceSearchType.Idea, FilterControlType.NameText));
            filterItemMetaDic.Add("创意描述2", new FilterItemMeta(EIdea.Description2.ToString(), EMAdvanceSearchType.Idea, FilterControlType.NameText));
            filterItemMetaDic.Add("创意默认访问URL", new FilterItemMeta(EIdea.VisitUrl.ToString(), EMAdvanceSearchType.Idea, FilterControlType.UrlText));
            filterItemMetaDic.Add("创意显示访问URL", new FilterItemMeta(EIdea.ShowUrl.ToString(), EMAdvanceSearchType.Idea, FilterControlType.UrlText));
            filterItemMetaDic.Add("创意移动访问URL", new FilterItemMeta(EIdea.MobileVisitUrl.ToString(), EMAdvanceSearchType.Idea, FilterControlType.UrlText));
            filterItemMetaDic.Add("创意移动显示URL", new FilterItemMeta(EIdea.MobileShowUrl.ToString(), EMAdvanceSearchType.Idea, FilterControlType.UrlText));
            filterItemMetaDic.Add("创意偏好", new FilterItemMeta(EIdea.Preference.ToString(), EMAdvanceSearchType.Idea, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("创意状态", new FilterItemMeta(EIdea.Status.ToString(), EMAdvanceSearchType.Idea, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("创意影子创意", new FilterItemMeta("ShadowIdea", EMAdvanceSearchType.Idea, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("创意质量", new FilterItemMeta(EIdea.Quality.ToString(), EMAdvanceSearchType.Idea, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("创意转化", new FilterItemMeta(EIdea.ClickValue.ToString(), EMAdvanceSearchType.Idea, FilterControlType.NumberRange));
            filterItemMetaDic.Add("推广组名称", new FilterItemMeta("GroupName", EMAdvanceSearchType.Adgroup, FilterControlType.NameText));
            filterItemMetaDic.Add("推广组状态", new FilterItemMeta("GroupStatus", EMAdvanceSearchType.Adgroup, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("组出价", new FilterItemMeta(EGroup.MaxPrice.ToString(), EMAdvanceSearchType.Group, FilterControlType.NumberRange));
            filterItemMetaDic.Add("推广组否定词", new FilterItemMeta("NegativeWordsStates", EMAdvanceSearchType.Group, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("推广计划名称", new FilterItemMeta("C_PlanName", "CpcPlanName", EMAdvanceSearchType.Adgroup, FilterControlType.NameText));
            filterItemMetaDic.Add("推广计划状态", new FilterItemMeta(EPlan.Status.ToString(), EMAdvanceSearchType.Plan, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("每日预算", new FilterItemMeta(EPlan.Budget.ToString(), EMAdvanceSearchType.Plan, FilterControlType.SingleSelect));
            filterItemMetaDic.Add("投放时段", new FilterItemMeta("C_ScheduleStates", "Schedule", EMAdvanceSearchType.Plan, FilterControlType.SingleSelect));
            filterItemMetaDic.Add("投放地区", new FilterItemMeta("C_RegionsStates", "Regions", EMAdvanceSearchType.Plan, FilterControlType.SingleSelect));
            filterItemMetaDic.Add("移动出价比例", new FilterItemMeta(EPlan.MobilePriceRate.ToString(), EMAdvanceSearchType.Plan, FilterControlType.PercentRange));
            filterItemMetaDic.Add("推广计划否定词", new FilterItemMeta("NegativeWordsStates", EMAdvanceSearchType.Plan, FilterControlType.MultiSelect));
            filterItemMetaDic.Add("内容关联", new FilterItemMeta("joinUnion", EMAdvanceSearchType.Plan, FilterControlType.SingleSelect));
            // These statistic entries carry Adgroup as their search type, but they are also listed
            // in commonItemDic, so a saved condition on them is expanded to the levels listed
            // there.
            filterItemMetaDic.Add("消耗", new FilterItemMeta(EKeyWord.RCost.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.NumberRange));
            filterItemMetaDic.Add("点击均价", new FilterItemMeta(EKeyWord.RCpc.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.NumberRange, "1000000"));
            filterItemMetaDic.Add("点击数", new FilterItemMeta(EKeyWord.RClick.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.NumberRange));
            filterItemMetaDic.Add("展示数", new FilterItemMeta(EKeyWord.RImpression.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.NumberRange));
            filterItemMetaDic.Add("点击率", new FilterItemMeta(EKeyWord.RCtr.ToString(), EMAdvanceSearchType.Adgroup, FilterControlType.PercentRange, "1000000"));
        }

        private static void InitCommonItemDic()
        {
            // The first six labels and the plan-name label expand to Keyword, Idea, Group and
            // Plan.
            commonItemDic.Add("启用/暂停", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            commonItemDic.Add("消耗", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            commonItemDic.Add("点击均价", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            commonItemDic.Add("点击数", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            commonItemDic.Add("展示数", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            commonItemDic.Add("点击率", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
            // Group name and group status leave out Plan, so a saved condition on them yields
            // three filters, not four.
            commonItemDic.Add("推广组名称", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group });
            commonItemDic.Add("推广组状态", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group });
            commonItemDic.Add("推广计划名称", new List<EMAdvanceSearchType>() { EMAdvanceSearchType.Keyword, EMAdvanceSearchType.Idea, EMAdvanceSearchType.Group, EMAdvanceSearchType.Plan });
        }

        /// <summary>
        /// Returns the live shared instance rather than a copy; a caller that changes it changes
        /// the expansion for all later parsing.
        /// </summary>
        public static Dictionary<string, List<EMAdvanceSearchType>> GetCommonItemDic()
        {
            return commonItemDic;
        }

        /// <summary>
        /// Also the shared instance; adding or removing labels here affects which saved conditions
        /// can be parsed.
        /// </summary>
        public static Dictionary<string, FilterItemMeta> GetFilterItemMetaDic()
        {
            return filterItemMetaDic;
        }

        /// <summary>
        /// Builds a fully configured provider for one saved condition; an unknown FieldDescription
        /// makes the indexer throw KeyNotFoundException, so a saved label that is missing from
        /// filterItemMetaDic stops the whole template from loading.
        /// </summary>
        private static FilterProvider GetFilterTemplateByConfig(FilterConditionElement element)
        {
            var meta = filterItemMetaDic[element.FieldDescription];
            // The control type chosen by the metadata decides which concrete provider the factory
            // returns.
            var filterProvider = FilterProviderFactory.CreateFilterProvider(meta.ControlType);
            filterProvider.FieldDescription = element.FieldDescription;
            filterProvider.ColumnName = meta.ColumnName;
            filterProvider.FieldName = meta.FieldName;
            filterProvider.SearchType = meta.SearchType;
            filterProvider.Parameter = meta.Parameter;
            // The saved sign is stored as its description text and turned back into an index by
            // position in the provider's current list; if the text is not found, IndexOf gives -1
            // and that value is passed on as it is.
            filterProvider.SetSelectSearchSign(filterProvider.GetSearchSignDescriptions().IndexOf(element.SearchSign));
            // Content is restored after the sign is selected, and GetControl is called last, once
            // every property is in place.
            filterProvider.SetContent(element.Content);
            filterProvider.GetControl();
            return filterProvider;
        }

        public static FilterTemplate GetFilterTemplateByConfig(FilterTemplateElement element)
        {
            var filterTemplate = new FilterTemplate() { Name = element.Name };
            // The explicit FilterConditionElement type makes foreach cast each item of Conditions,
            // which throws InvalidCastException if an item is another type.
            foreach (FilterConditionElement ele in element.Conditions)
            {
                // A common label ignores the condition's saved SearchType and uses the level list
                // instead.
                if (commonItemDic.ContainsKey(ele.FieldDescription))
                {
                    // A fresh provider is built for each level, so each added filter has its own
                    // provider; for example, one saved click-count condition adds four filters,
                    // under Keyword, Idea, Group and Plan, from four separate providers.
                    foreach (var item in commonItemDic[ele.FieldDescription])
                    {

                        FilterProvider filterProvider = GetFilterTemplateByConfig(ele);
                        // GetFilter receives the level, so the same saved condition can produce a
                        // filter for each level.
                        filterTemplate.AddFilter(item, filterProvider.GetFilter(item));
                    }

                }
                else
                {
                    // A label that is not common gives a single provider.
                    FilterProvider filterProvider = GetFilterTemplateByConfig(ele);
                    // The filter is keyed by the SearchType stored on the saved condition, not by
                    // the SearchType in the metadata.
                    filterTemplate.AddFilter(ele.SearchType, filterProvider.GetFilter());
                }
            }
            // A template with no conditions comes back with only its Name set.
            return filterTemplate;
        }
    }
}
