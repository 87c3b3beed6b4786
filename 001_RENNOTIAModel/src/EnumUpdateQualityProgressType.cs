/*
 * Names progress steps with explicit int values: 1 to 22, then Over at 1000, then 1001 to 1063
 * with no gaps. No member is 0, so a default or uninitialised value matches no member. The
 * System.ComponentModel descriptions repeat across members, so a description string does not
 * identify one value.
 */
using System.ComponentModel;

namespace RENNOTIA.Model
{
    public enum EnumUpdateQualityProgressType : int
    {
        /// <summary>
        /// Start is 1, not 0, and the first block from 1 to 22 has one distinct Description per
        /// member.
        /// </summary>
        [Description("更新开始")]
        Start=1,
        [Description("更新关键词")]
        UpdateKeyword=2,
        [Description("更新创意")]
        UpdateIdea=3,
        [Description("更新影子创意")]
        UpdateShadowIdea=4,
        [Description("更新皇冠样式")]
        UpdateExtraidea=5,
        [Description("更新影子皇冠样式")]
        UpdateShadowExtraidea=6,
        [Description("更新推广组")]
        UpdateGroup=7,
        [Description("更新推广计划")]
        UpdatePlan=8,

        [Description("更新计算机超级皇冠创意")]
        UpdateSuperCrownidea=9,
        [Description("更新计算机超级皇冠影子创意")]
        UpdateShadowSuperCrownidea=10,
        [Description("更新移动超级皇冠创意")]
        UpdateMobileSuperCrownidea=11,
        [Description("更新移动超级皇冠影子创意")]
        UpdateShadowMobileSuperCrownidea=12,
        [Description("更新计算机超级皇冠关键词")]
        UpdateSuperCrownKeyword=13,
        [Description("更新移动超级皇冠关键词")]
        UpdateMobileSuperCrownKeyword=14,
        [Description("更新计算机皇冠通用词")]
        UpdateCrownCommonKey=15,
        [Description("更新影子计算机皇冠通用词")]
        UpdateShadowCrownCommonKey=16,
        [Description("更新移动皇冠通用词")]
        UpdateMobileCrownCommonKey=17,
        [Description("更新影子移动皇冠通用词")]
        UpdateShadowMobileCrownCommonKey=18,
        [Description("更新移动皇冠列表")]
        UpdateMobileCrownList=19,
        [Description("更新移动影子皇冠列表")]
        UpdateMobileShadowCrownList=20,
        [Description("更新计算机皇冠列表")]
        UpdatePcCrownList=21,
        [Description("更新计算机影子皇冠列表")]
        UpdatePcShadowCrownList=22,
        /// <summary>
        /// Over sits at 1000, but every member declared after it is higher, from 1001 to 1063, so
        /// any comparison against Over by number places them after it.
        /// </summary>
        [Description("更新完成")]
        Over=1000,
        /// <summary>
        /// This member, like 移动计划出价 and KeywordSave, has only its name, and reading a Description
        /// from it finds none.
        /// </summary>
        pc关键词上传过程 = 1001,
        feed关键词上传过程 = 1002,
        /// <summary>
        /// The descriptions below reuse the first block's texts on new values: THREE_UPDATE 1003
        /// shares 更新影子创意 with UpdateShadowIdea 4, and 更新推广计划 appears on UpdatePlan 8, 推广计划 1005 and
        /// PlanStatus 1033.
        /// </summary>
        [Description("更新影子创意")]
        THREE_UPDATE = 1003,
        [Description("更新推广组")]
        Group = 1004,
        [Description("更新推广计划")]
        推广计划 = 1005,
        移动计划出价 = 1006,
        移动皇冠 = 1007,
        计算机计划出价 = 1008,
        计算机皇冠 = 1009,
        [Description("更新影子皇冠样式")]
        ExtraideaProgress = 1010,
        /// <summary>
        /// IDEA 1011, idea 1031 and Idea 1056 differ only in case and are three separate values;
        /// only the first two carry 更新创意.
        /// </summary>
        [Description("更新创意")]
        IDEA = 1011,
        CrownCommonKey = 1012,
        [Description("更新皇冠样式")]
        Extraidea = 1013,
        [Description("更新计算机皇冠通用词")]
        PcMainVersion = 1014,
        [Description("更新移动皇冠通用词")]
        MobileMainVersion = 1015,
        SubVersion = 1016,
        MobileShadowVersion = 1017,
        Plan = 1018,
        PCSUPERCROWN = 1019,
        MOBILESUPERCROWN = 1020,
        [Description("更新计算机超级皇冠创意")]
        update_supercrownidea_pc = 1021,
        [Description("更新移动超级皇冠创意")]
        update_supercrownidea_mobile = 1022,
        [Description("更新计算机超级皇冠影子创意")]
        update_supercrownidea_pc_immediately = 1023,
        update_supercrownidea_mobile_immediately = 1024,
        /// <summary>
        /// Keyword 1025 has no Description, while keyword 1032 and
        /// EnumUpdateQualityWinnersProgressType 1026 both carry 更新关键词, the same text as
        /// UpdateKeyword 2.
        /// </summary>
        Keyword = 1025,
        [Description("更新关键词")]
        EnumUpdateQualityWinnersProgressType = 1026,
        [Description("更新移动超级皇冠创意")]
        MobileSuperCrownIdea = 1027,
        [Description("更新移动皇冠通用词")]
        MobileCrownCommonKey = 1028,
        [Description("更新移动超级皇冠关键词")]
        MobileSuperCrownKeyword = 1029,
        [Description("更新移动皇冠列表")]
        CrownList = 1030,
        [Description("更新创意")]
        idea = 1031,
        [Description("更新关键词")]
        keyword = 1032,
        [Description("更新推广计划")]
        PlanStatus = 1033,
        [Description("更新计算机超级皇冠关键词")]
        SuperCrownKeywordStatus = 1034,
        [Description("更新计算机皇冠通用词")]
        PcCrownCommonKey = 1035,
        [Description("更新计算机皇冠列表")]
        PcCrownList = 1036,
        [Description("更新计算机超级皇冠创意")]
        PcSuperCrownIdea = 1037,
        /// <summary>
        /// None of the members from KeywordSave at 1038 to the end at 1063 carries a Description.
        /// </summary>
        KeywordSave = 1038,
        IdeaSave = 1039,
        IdeaShadowSave = 1040,
        ExtraideaSave = 1041,
        ExtraideaShadowSave = 1042,
        SupercrownideaSave = 1043,
        SupercrownideaShadowSave = 1044,
        MobileSupercrownIdeaSave = 1045,
        MobileSupercrownIdeaShadowSave = 1046,
        SupercrownkeywordSave = 1047,
        MobileSupercrownkeywordSave = 1048,
        MobileCrownCommonkeySave = 1049,
        GroupSave = 1050,
        PlanSave = 1051,
        MobileSuperCrownIdea_UpdateQuality = 1052,
        MobileCrownCommonKey_UpdateQuality = 1053,
        MobileSuperCrownKeyword_UpdateQuality = 1054,
        MobileCrownList_UpdateQuality = 1055,
        Idea = 1056,
        KeywordQuality = 1057,
        pcSupercrownkeywordUpdateQualityProgress = 1058,
        TotalComplete = 1059,
        ExtraIdea = 1060,
        pcSupercrownUpdateQualityProgress = 1061,
        pcCrownCommonKeyUpdateQualityProgress = 1062,
        pcCrownListUpdateQualityProgress = 1063
    }
}
