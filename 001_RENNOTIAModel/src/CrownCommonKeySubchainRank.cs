using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 皇冠通投关键词子链枚举
    /// </summary>
    public enum CrownCommonKeySubchainRank
    {
        /// <summary>
        /// Descriptions hold the display text; None is zero and is the default.
        /// </summary>
        [Description("None")]
        None = 0,
        [Description("页签1名称")]
        Page1Name = 1,
        [Description("页签1子链1")]
        Page1Subchain1 = 2,
        [Description("页签1子链2")]
        Page1Subchain2 = 3,
        [Description("页签1子链3")]
        Page1Subchain3 = 4,
        [Description("页签1子链4")]
        Page1Subchain4 = 5,
        [Description("页签1子链5")]
        Page1Subchain5 = 6,
        [Description("页签1子链6")]
        Page1Subchain6 = 7,
        [Description("页签1子链7")]
        Page1Subchain7 = 8,
        [Description("页签1子链8")]
        Page1Subchain8 = 9,
        [Description("页签2名称")]
        Page2Name = 10,
        [Description("页签2子链1")]
        Page2Subchain1 = 11,
        [Description("页签2子链2")]
        Page2Subchain2 = 12,
        [Description("页签2子链3")]
        Page2Subchain3 = 13,
        [Description("页签2子链4")]
        Page2Subchain4 = 14,
        [Description("页签2子链5")]
        Page2Subchain5 = 15,
        [Description("页签2子链6")]
        Page2Subchain6 = 16,
        [Description("页签2子链7")]
        Page2Subchain7 = 17,
        [Description("页签2子链8")]
        Page2Subchain8 = 18,
        [Description("页签3名称")]
        Page3Name = 19,
        [Description("页签3子链1")]
        Page3Subchain1 = 20,
        [Description("页签3子链2")]
        Page3Subchain2 = 21,
        [Description("页签3子链3")]
        Page3Subchain3 = 22,
        [Description("页签3子链4")]
        Page3Subchain4 = 23,
        [Description("页签3子链5")]
        Page3Subchain5 = 24,
        [Description("页签3子链6")]
        Page3Subchain6 = 25,
        [Description("页签3子链7")]
        Page3Subchain7 = 26,
        [Description("页签3子链8")]
        Page3Subchain8 = 27,
        /// <summary>
        /// Rows follow the three pages with the same nine-value stride: Row1Name is 28 and Row2Name
        /// is 37.
        /// </summary>
        [Description("第1行名称")]
        Row1Name = 28,
        [Description("第1行第1条")]
        Row1Subchain1 = 29,
        [Description("第1行第2条")]
        Row1Subchain2 = 30,
        [Description("第1行第3条")]
        Row1Subchain3 = 31,
        [Description("第1行第4条")]
        Row1Subchain4 = 32,
        [Description("第1行第5条")]
        Row1Subchain5 = 33,
        [Description("第1行第6条")]
        Row1Subchain6 = 34,
        [Description("第1行第7条")]
        Row1Subchain7 = 35,
        [Description("第1行第8条")]
        Row1Subchain8 = 36,
        [Description("第2行名称")]
        Row2Name = 37,
        [Description("第2行第1条")]
        Row2Subchain1 = 38,
        [Description("第2行第2条")]
        Row2Subchain2 = 39,
        [Description("第2行第3条")]
        Row2Subchain3 = 40,
        [Description("第2行第4条")]
        Row2Subchain4 = 41,
        [Description("第2行第5条")]
        Row2Subchain5 = 42,
        [Description("第2行第6条")]
        Row2Subchain6 = 43,
        [Description("第2行第7条")]
        Row2Subchain7 = 44,
        [Description("第2行第8条")]
        Row2Subchain8 = 45,
        [Description("第3行名称")]
        Row3Name = 46,
        [Description("第3行第1条")]
        Row3Subchain1 = 47,
        [Description("第3行第2条")]
        Row3Subchain2 = 48,
        [Description("第3行第3条")]
        Row3Subchain3 = 49,
        [Description("第3行第4条")]
        Row3Subchain4 = 50,
        [Description("第3行第5条")]
        Row3Subchain5 = 51,
        [Description("第3行第6条")]
        Row3Subchain6 = 52,
        [Description("第3行第7条")]
        Row3Subchain7 = 53,
        [Description("第3行第8条")]
        Row3Subchain8 = 54,
        /// <summary>
        /// Row4 has no matching members in PCCrownCommonKeywordUpdateValue, which stops at Row3.
        /// </summary>
        [Description("第4行名称")]
        Row4Name = 55,
        [Description("第4行第1条")]
        Row4Subchain1 = 56,
        [Description("第4行第2条")]
        Row4Subchain2 = 57,
        [Description("第4行第3条")]
        Row4Subchain3 = 58,
        [Description("第4行第4条")]
        Row4Subchain4 = 59,
        [Description("第4行第5条")]
        Row4Subchain5 = 60,
        [Description("第4行第6条")]
        Row4Subchain6 = 61,
        [Description("第4行第7条")]
        Row4Subchain7 = 62,
        [Description("第4行第8条")]
        Row4Subchain8 = 63
    }
}
