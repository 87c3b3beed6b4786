using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 子链排名
    /// </summary>
    public enum SupercrownideaSubchainRank
    {
        /// <summary>
        /// The Description text is the display label. Values 27 and 31 are not used, so the
        /// numbering runs 26, 28 to 30, 32 to 34. Anything that iterates over these values must
        /// skip the gaps.
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// 子链1
        /// </summary>
        [Description("子链1")]
        Subchain1 = 1,
        /// <summary>
        /// 子链2
        /// </summary>
        [Description("子链2")]
        Subchain2 = 2,
        /// <summary>
        /// 子链3
        /// </summary>
        [Description("子链3")]
        Subchain3 = 3,
        /// <summary>
        /// 子链4
        /// </summary>
        [Description("子链4")]
        Subchain4 = 4,
        /// <summary>
        /// 活动1
        /// </summary>
        [Description("活动1")]
        Activity1 =5,
        /// <summary>
        /// 活动2
        /// </summary>
        [Description("活动2")]
        Activity2 =6,
        /// <summary>
        /// 第1行第1列
        /// </summary>
        [Description("第1行第1列")]
        Row1Column1 = 7,
        /// <summary>
        /// 第1行第2列
        /// </summary>
        [Description("第1行第2列")]
        Row1Column2 = 8,
        /// <summary>
        /// 第1行第3列
        /// </summary>
        [Description("第1行第3列")]
        Row1Column3 = 9,

        /// <summary>
        /// 第1行第4列
        /// </summary>
        [Description("第1行第4列")]
        Row1Column4 = 10,

        /// <summary>
        /// 第1行第5列
        /// </summary>
        [Description("第1行第5列")]
        Row1Column5 = 11,

        /// <summary>
        /// 第2行第1列
        /// </summary>
        [Description("第2行第1列")]
        Row2Column1 = 12,
        /// <summary>
        /// 第2行第2列
        /// </summary>
        [Description("第2行第2列")]
        Row2Column2 = 13,
        /// <summary>
        /// 第2行第3列
        /// </summary>
        [Description("第2行第3列")]
        Row2Column3 = 14,

        /// <summary>
        /// 第2行第4列
        /// </summary>
        [Description("第2行第4列")]
        Row2Column4 = 15,

        /// <summary>
        /// 第2行第5列
        /// </summary>
        [Description("第2行第5列")]
        Row2Column5 = 16,

        /// <summary>
        /// 第3行第1列
        /// </summary>
        [Description("第3行第1列")]
        Row3Column1 = 17,

        /// <summary>
        /// 第3行第2列
        /// </summary>
        [Description("第3行第2列")]
        Row3Column2 = 18,

        /// <summary>
        /// 第3行第3列
        /// </summary>
        [Description("第3行第3列")]
        Row3Column3 = 19,

        /// <summary>
        /// 第3行第4列
        /// </summary>
        [Description("第3行第4列")]
        Row3Column4 = 20,

        /// <summary>
        /// 第3行第5列
        /// </summary>
        [Description("第3行第5列")]
        Row3Column5 = 21,

        /// <summary>
        /// 第4行第1列
        /// </summary>
        [Description("第4行第1列")]
        Row4Column1 = 22,

        /// <summary>
        /// 第4行第2列
        /// </summary>
        [Description("第4行第2列")]
        Row4Column2 = 23,

        /// <summary>
        /// 第4行第3列
        /// </summary>
        [Description("第4行第3列")]
        Row4Column3 = 24,

        /// <summary>
        /// 第4行第4列
        /// </summary>
        [Description("第4行第4列")]
        Row4Column4 = 25,

        /// <summary>
        /// 第4行第5列
        /// </summary>
        [Description("第4行第5列")]
        Row4Column5 = 26,

        /// <summary>
        /// 活动1子链1
        /// </summary>
        [Description("活动1子链1")]
        MobileActivity1Subchain1 = 28,
        /// <summary>
        /// 活动1子链2
        /// </summary>
        [Description("活动1子链2")]
        MobileActivity1Subchain2 = 29,
        /// <summary>
        /// 活动1子链3
        /// </summary>
        [Description("活动1子链3")]
        MobileActivity1Subchain3 = 30,

        /// <summary>
        /// 活动2子链1
        /// </summary>
        [Description("活动2子链1")]
        MobileActivity2Subchain1 = 32,
        /// <summary>
        /// 活动2子链2
        /// </summary>
        [Description("活动2子链2")]
        MobileActivity2Subchain2 = 33,
        /// <summary>
        /// 活动2子链3
        /// </summary>
        [Description("活动2子链3")]
        MobileActivity2Subchain3 = 34,

    }
}
