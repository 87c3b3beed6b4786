/*
 * Holds fixed Chinese display labels as public constants, grouped by name prefix into shared
 * metrics and keyword, idea, group and plan fields, with no state or methods.
 */
namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// Because these are const, their text is copied into each using assembly at compile time, so a
    /// changed value only appears once those assemblies are rebuilt.
    /// </summary>
    public class FieldDescriptions
    {
        /// <summary>
        /// Unprefixed labels for pause state and the cost, average click price, click, impression
        /// and click rate metrics.
        /// </summary>
        public const string CommonPause = "启用/暂停";
        public const string CommonRCost = "消耗";
        public const string CommonRCpc = "点击均价";
        public const string CommonRClick = "点击数";
        public const string CommonRImpression = "展示数";
        public const string CommonRCtr = "点击率";

        /// <summary>
        /// Despite its name, KeywordCpc holds the label for the keyword name, not a price.
        /// </summary>
        public const string KeywordCpc = "关键词名称";
        public const string KeywordCpcLength = "关键词长度";
        public const string KeywordStatus = "关键词状态";
        public const string KeywordIsShow = "关键词能否展现";
        public const string KeywordPause = "关键词启用/暂停";
        public const string KeywordPrice = "关键词出价";
        public const string KeywordCpcQuality = "关键词计算机质量度";
        public const string KeywordCpcMobileQuality = "关键词移动质量度";
        public const string KeywordMatchType = "关键词匹配方式";
        public const string KeywordVisitUrl = "关键词默认访问URL";
        public const string KeywordMobileVisitUrl = "关键词移动访问URL";
        public const string KeywordClickValue = "关键词转化";

        /// <summary>
        /// Every idea label starts with 创意, keeping it apart from the matching keyword labels that
        /// start with 关键词.
        /// </summary>
        public const string IdeaTitle = "创意标题";
        public const string IdeaDescription1 = "创意描述1";
        public const string IdeaDescription2 = "创意描述2";
        public const string IdeaVisitUrl = "创意默认访问URL";
        public const string IdeaMobileVisitUrl = "创意移动访问URL";
        public const string IdeaShowUrl = "创意显示访问URL";
        public const string IdeaMobileShowUrl = "创意移动显示URL";
        public const string IdeaPreference = "创意偏好";
        public const string IdeaStatus = "创意状态";
        public const string IdeaPause = "创意启用/暂停";
        public const string IdeaShadowIdea = "创意影子创意";
        public const string IdeaQuality = "创意质量";
        public const string IdeaClickValue = "创意转化";

        public const string GroupName = "推广组名称";
        public const string GroupStatus = "推广组状态";
        /// <summary>
        /// Unlike its neighbours, this label lacks the 推广组 prefix.
        /// </summary>
        public const string GroupMaxPrice = "组出价";
        public const string GroupNegativeWordsStates = "推广组否定词";

        public const string PlanName = "推广计划名称";
        public const string PlanStatus = "推广计划状态";
        /// <summary>
        /// The daily budget label carries no plan prefix, unlike the plan name and status labels.
        /// </summary>
        public const string PlanBudget = "每日预算";
        public const string PlanScheduleStates = "投放时段";
        public const string PlanRegionsStates = "投放地区";
        public const string PlanMobilePriceRate = "移动出价比例";
        public const string PlanNegativeWordsStates = "推广计划否定词";

        public const string PlanJoinUnion = "内容关联";
    }
}
