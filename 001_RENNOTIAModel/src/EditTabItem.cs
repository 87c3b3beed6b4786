using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Editor tabs. The Description text is the displayed tab title, so changing it changes the
    /// label. The values do not line up with EMAdvanceSearchType.
    /// </summary>
    public enum EditTabItem : int
    {
        [Description("推广计划")]
        TabPlan = 0,
        [Description("推广组")]
        TabGroup = 1,
        [Description("关键词")]
        TabKeyword = 2,
        [Description("创意")]
        TabIdea = 3,
        [Description("账户")]
        TabAccount = 4,

        [Description("计算机超级皇冠创意")]
        TabPcSuperCrownidea = 5,
        [Description("移动超级皇冠创意")]
        TabMobileSuperCrownidea = 6,
        [Description("计算机超级皇冠关键词")]
        TabPcSuperCrownkeyword = 7,
        [Description("移动超级皇冠关键词")]
        TabMobileSuperCrownkeyword = 8,
        [Description("皇冠样式")]
        TabExtraidea = 9,

        /// <summary>
        /// In this enum the mobile common-key tab (10) comes before the PC one (11), which is the
        /// reverse of the search type order.
        /// </summary>
        [Description("移动皇冠通用词")]
        TabMobileCrownCommonKey = 10,
        [Description("计算机皇冠通用词")]
        TabPCCrownCommonKey = 11,
        [Description("计算机皇冠列表")]
        TabPCCrownList = 12,
        [Description("移动皇冠列表")]
        TabMobileCrownList = 13,
        [Description("子链")]
        TabSubchain = 14,

        [Description("单图")]
        TabSingleImage = 15,
        [Description("图文")]
        TabPicText = 16,
        [Description("图集")]
        TabPicSet = 17,
        [Description("大图")]
        TabBigImage = 18,

        [Description("通用词")]
        TabCommonKey = 19,

        [Description("列表")]
        TabListComponent = 20,

        [Description("咨询电话")]
        TabPhoneStyle = 21,

        [Description("高级样式")]
        TabInputStyle=22,


    }
}
