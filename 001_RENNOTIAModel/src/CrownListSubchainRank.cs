using System.ComponentModel;

namespace RENNOTIA.Model
{
    public enum CrownListSubchainRank
    {
        /// <summary>
        /// None is zero; the other values are 6 × (row - 1) + column, for example row 3 column 2 is
        /// 14.
        /// </summary>
        [Description("None")]
        None = 0,
        [Description("第1行第1列")]
        Row1Subchain1 = 1,            
        [Description("第1行第2列")]
        Row1Subchain2 = 2,
        [Description("第1行第3列")]
        Row1Subchain3 = 3,
        [Description("第1行第4列")]
        Row1Subchain4 = 4,
        [Description("第1行第5列")]
        Row1Subchain5 = 5,
        [Description("第1行第6列")]
        Row1Subchain6 = 6,
        [Description("第2行第1列")]
        Row2Subchain1 = 7,
        [Description("第2行第2列")]
        Row2Subchain2 = 8,
        [Description("第2行第3列")]
        Row2Subchain3 = 9,
        [Description("第2行第4列")]
        Row2Subchain4 = 10,
        [Description("第2行第5列")]
        Row2Subchain5 = 11,
        [Description("第2行第6列")]
        Row2Subchain6 = 12,
        [Description("第3行第1列")]
        Row3Subchain1 = 13,
        [Description("第3行第2列")]
        Row3Subchain2 = 14,
        [Description("第3行第3列")]
        Row3Subchain3 = 15,
        [Description("第3行第4列")]
        Row3Subchain4 = 16,
        [Description("第3行第5列")]
        Row3Subchain5 = 17,
        [Description("第3行第6列")]
        Row3Subchain6 = 18,
        [Description("第4行第1列")]
        Row4Subchain1 = 19,
        [Description("第4行第2列")]
        Row4Subchain2 = 20,
        [Description("第4行第3列")]
        Row4Subchain3 = 21,
        [Description("第4行第4列")]
        Row4Subchain4 = 22,
        [Description("第4行第5列")]
        Row4Subchain5 = 23,
        [Description("第4行第6列")]
        Row4Subchain6 = 24,
        /// <summary>
        /// Rows 5 and 6 use the same formula: row 6 column 6 is 36.
        /// </summary>
        [Description("第5行第1列")]
        Row5Subchain1=25,
        [Description("第5行第2列")]
        Row5Subchain2=26,
        [Description("第5行第3列")]
        Row5Subchain3=27,
        [Description("第5行第4列")]
        Row5Subchain4=28,
        [Description("第5行第5列")]
        Row5Subchain5=29,
        [Description("第5行第6列")]
        Row5Subchain6=30,
        [Description("第6行第1列")]
        Row6Subchain1=31,
        [Description("第6行第2列")]
        Row6Subchain2=32,
        [Description("第6行第3列")]
        Row6Subchain3=33,
        [Description("第6行第4列")]
        Row6Subchain4=34,
        [Description("第6行第5列")]
        Row6Subchain5=35,
        [Description("第6行第6列")]
        Row6Subchain6=36
    }
}
