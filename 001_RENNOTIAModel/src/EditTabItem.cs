/*
 * Names eighty-two int values, giving each number from 0 to 81 exactly once with no aliases.
 * Members 0 to 22 carry a System.ComponentModel Description attribute, which only reflection can
 * read; members 23 to 81 carry none. ToString gives the member name whatever the description says.
 */
using System.ComponentModel;

namespace RENNOTIA.Model
{
    public enum EditTabItem : int
    {
        /// <summary>
        /// A description text can match the name of a later member that has another value: TabPlan
        /// (0) is described as 推广计划, while the member 推广计划 is 56. TabAccount 4, TabGroup 1 and
        /// TabKeyword 2 do the same with 55, 57 and 58.
        /// </summary>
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
        EditTabItem_SingleImage = 23,
        NoAdvance = 24,
        ExtraIdea = 25,
        PCCrownList = 26,
        PCCrownCommonKey = 27,
        PicSet = 28,
        KeyWord = 29,
        PcCrownKeyWord = 30,
        MobileCrownKeyWord = 31,
        PcCrownIdea = 32,
        MobileCrownIdea = 33,
        EditPlan = 34,
        /// <summary>
        /// subchain (35) and Subchain (37), like KeyWord (29) and Keyword (47), differ only in case
        /// and hold different values.
        /// </summary>
        subchain = 35,
        MobileCrown = 36,
        Subchain = 37,
        ListComponent = 38,
        CommonKey = 39,
        /// <summary>
        /// SingleImage 40, TabSingleImage 15 and EditTabItem_SingleImage 23 are three distinct
        /// values.
        /// </summary>
        SingleImage = 40,
        PicText = 41,
        BigImage = 42,
        ExtraideaGrid = 43,
        SuperCrownKeyword = 44,
        PlanList = 45,
        Group = 46,
        Keyword = 47,
        Idea = 48,
        Account = 49,
        MobileSuperCrownKeyword = 50,
        SuperCrownIdea = 51,
        MobileSuperCrownIdea = 52,
        Style = 53,
        StyleBind = 54,
        账户 = 55,
        推广计划 = 56,
        推广组 = 57,
        关键词 = 58,
        普通创意 = 59,
        创意组件 = 60,
        PC高级属性 = 61,
        附加创意 = 62,
        超级皇冠PC关键词 = 63,
        超级皇冠PC附加创意 = 64,
        超级皇冠MB附加创意 = 65,
        超级皇冠PC创意 = 66,
        超级皇冠MB创意 = 67,
        超级皇冠MB关键词 = 68,
        图片单句 = 69,
        图文组合 = 70,
        图片组合 = 71,
        大图文 = 72,
        常用词组件推广 = 73,
        列表组件推广 = 74,
        整句推广 = 75,
        InsertGroup = 76,
        InsertPlan = 77,
        Search = 78,
        图文编辑 = 79,
        Informational = 80,
        金融首页信息流 = 81
    }
}
