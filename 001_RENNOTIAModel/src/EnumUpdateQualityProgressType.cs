using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Update progress steps, numbered from 1. Over is 1000, so a range check that assumes
    /// consecutive values will not reach it.
    /// </summary>
    public enum EnumUpdateQualityProgressType : int
    {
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
        /// <summary>
        /// The mobile crown list steps (19, 20) come before the PC ones (21, 22), while the
        /// common-key steps go PC first.
        /// </summary>
        [Description("更新移动皇冠列表")]
        UpdateMobileCrownList=19,
        [Description("更新移动影子皇冠列表")]
        UpdateMobileShadowCrownList=20,
        [Description("更新计算机皇冠列表")]
        UpdatePcCrownList=21,
        [Description("更新计算机影子皇冠列表")]
        UpdatePcShadowCrownList=22,
        /// <summary>
        /// The gap after 22 leaves room for later steps, which must still stay below 1000.
        /// </summary>
        [Description("更新完成")]
        Over=1000
        
    }
}
