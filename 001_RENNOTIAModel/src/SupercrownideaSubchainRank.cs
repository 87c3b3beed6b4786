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
        子推广1 = 35,
        子推广2 = 36,
        子推广3 = 37,
        子推广4 = 38,
        行动号召1 = 39,
        行动号召2 = 40,
        推广链接1_1 = 41,
        推广链接1_2 = 42,
        推广链接1_3 = 43,
        推广链接1_4 = 44,
        推广链接1_5 = 45,
        推广链接2_1 = 46,
        推广链接2_2 = 47,
        推广链接2_3 = 48,
        推广链接2_4 = 49,
        推广链接2_5 = 50,
        推广链接3_1 = 51,
        推广链接3_2 = 52,
        推广链接3_3 = 53,
        推广链接3_4 = 54,
        推广链接3_5 = 55,
        推广链接4_1 = 56,
        推广链接4_2 = 57,
        推广链接4_3 = 58,
        推广链接4_4 = 59,
        推广链接4_5 = 60,
        移动行动号召1_1 = 61,
        移动行动号召1_2 = 62,
        移动行动号召1_3 = 63,
        移动行动号召2_1 = 64,
        移动行动号召2_2 = 65,
        移动行动号召2_3 = 66,
        ActivityOne = 67,
        ActivityOneChainOne = 68,
        ActivityTwo = 69,
        ActivityTwoChainOne = 70,
        Chain1 = 71,
        Description = 72,
        CN4 = 73,
        A2 = 74,
        A1 = 75,
        C1 = 76,
        FOUR_W = 77,
        C4 = 78,
        EIGHT_W = 79,
        MbActvity1 = Activity1,
        MbActvity2 = Activity2,
        MbSubchain4 = 82,
        RightChain1Name = 83,
        RightChain2Name = 84,
        RightChain3Name = 85,
        RightChain4Name = 86,
        Activity1Name = 87,
        Activity2Name = 88,
        BottomChain1Name = 89,
        BottomChain2Name = 90,
        BottomChain3Name = 91,
        BottomChain4Name = 92,
        BottomChain5Name = 93,
        BottomChain6Name = 94,
        BottomChain7Name = 95,
        BottomChain8Name = 96,
        BottomChain9Name = 97,
        BottomChain10Name = 98,
        BottomChain11Name = 99,
        BottomChain12Name = 100,
        BottomChain13Name = 101,
        BottomChain14Name = 102,
        BottomChain15Name = 103,
        BottomChain16Name = 104,
        BottomChain17Name = 105,
        BottomChain18Name = 106,
        BottomChain19Name = 107,
        BottomChain20Name = 108,
        Activity1SubChainName = 109,
        Activity2SubChainName = 110,
        Activity3SubChainName = 111,
        Activity4SubChainName = 112,
        Activity5SubChainName = 113,
        Activity6SubChainName = 114,
        Main = 115,
        EventImage2 = 116,
        Column1Name = 117,
        Column1Name1 = 118,
        Column1Name2 = 119,
        Column1Name3 = 120,
        Column2Name = 121,
        Column2Name1 = 122,
        Column2Name2 = 123,
        Column2Name3 = 124,
        Column3Name = 125,
        Column3Name1 = 126,
        Column3Name2 = 127,
        Column3Name3 = 128,
        Column4Name = 129,
        Column4Name1 = 130,
        Column4Name2 = 131,
        Column4Name3 = 132,
        Column5Name = 133,
        Column5Name1 = 134,
        Column5Name2 = 135,
        Column5Name3 = 136,
        left_Title = 137,
        left_Description1 = 138,
        left_Description2 = 139,
        left_Description3 = 140,
        left_Tags = 141,
        left_PicUrl = 142,
        ActivityUrl = 143,
        AdSlogan = 144,
        TextSubChain1 = 145,
        TextSubChain4 = 146,
        BigLink1 = 147,
        BigLink2 = 148,
        BigLink3 = 149,
        BigLink4 = 150,
        BigLink5 = 151,
        MediumLink1 = 152,
        MediumLink2 = 153,
        MediumLink3 = 154,
        MediumLink4 = 155,
        MediumLink5 = 156,
        BaseLink1 = 157,
        BaseLink2 = 158,
        BaseLink3 = 159,
        BaseLink4 = 160,
        BaseLink5 = 161,
        ExpertLink1 = 162,
        ExpertLink2 = 163,
        ExpertLink3 = 164,
        ExpertLink4 = 165,
        ExpertLink5 = 166,
        MobileActivity1 = 167,
        MobileActivity2 = 168,
        MobileActivity3 = 169,
        MobileSlogan1 = 170,
        MobileSlogan2 = 171,
        MobileSlogan3 = 172,
        C5 = 173,
        C6 = 174,
        SUBCHAIN1 = 175,
        SUBCHAIN2 = 176,
        SUBCHAIN3 = 177,
        SUBCHAIN4 = 178,
        ACTIVITY_TITLE_1 = 179,
        ACTIVITY1_FIRST_SELLING_POINT = 180,
        ACTIVITY1_SECOND_SELLING_POINT = 181,
        ACTIVITY1_THIRD_SELLING_POINT = 182,
        ACTIVITY_TITLE_2 = 183,
        ACTIVITY2_FIRST_SELLING_POINT = 184,
        ACTIVITY2_SECOND_SELLING_POINT = 185,
        ACTIVITY2_THIRD_SELLING_POINT = 186,
        b1 = 187,
        b2 = 188,
        b3 = 189,
        b4 = 190,
        SubchainColumn1x = 191,
        ONE = 192,
        TWO = 193,
        THREE = 194,
        FOUR = 195,
        one = 196,
        two = 197,
        FisrtSharedStrong = 198,
        SecondSharedStrong = 199,
        FisrtSharedStrong1 = 200,
        SecondSharedStrong1 = 201,
        FisrtStrong = 202,
        SecondStrong = 203,
        X1 = 204,
        X6 = 205,
        X11 = 206,
        X16 = 207,
        X2 = 208,
        X7 = 209,
        X12 = 210,
        X17 = 211,
        X3 = 212,
        X8 = 213,
        X13 = 214,
        X18 = 215,
        X4 = 216,
        X9 = 217,
        X14 = 218,
        X19 = 219,
        X5 = 220,
        X10 = 221,
        X15 = 222,
        X20 = 223,
        C2 = 224,
        C3 = 225,
        ActionLink1 = Activity1,
        ActionLink2 = Activity2,
        SubchainLink1 = Subchain1,
        SubchainLink2 = Subchain2,
        SubchainLink3 = Subchain3,
        SubchainLink4 = Subchain4,
        ActivityLink1 = MobileActivity1Subchain1,
        ActivityLink2 = MobileActivity1Subchain2,
        ActivityLink3 = MobileActivity1Subchain3,
        ActivityLink4 = MobileActivity2Subchain1,
        ActivityLink5 = MobileActivity2Subchain2,
        ActivityLink6 = MobileActivity2Subchain3,
        MChainPath1 = 238,
        MChainText1 = 239,
        Rank5 = 240,
        Rank6 = 241,
        SubChain_1 = 242,
        SubChain_2 = 243,
        SubChain_3 = 244,
        SubChain_4 = 245,
        SubChain_Activity_1 = 246,
        SubChain_Activity_2 = 247,
        RowName1 = 248,
        RowName2 = 249,
        RowName3 = 250,
        RowName4 = 251,
        RowName5 = 252,
        Row2Name1 = 253,
        Row2Name2 = 254,
        Row2Name3 = 255,
        Row2Name4 = 256,
        Row2Name5 = 257,
        Row3Name1 = 258,
        Row3Name2 = 259,
        Row3Name3 = 260,
        Row3Name4 = 261,
        Row3Name5 = 262,
        Row4Name1 = 263,
        Row4Name2 = 264,
        Row4Name3 = 265,
        Row4Name4 = 266,
        Row4Name5 = 267,
        SubChain_Pic_PC = 268,
        SubChain_Pic_Mobile = 269,
        SubChain_Pic_URL = 270,
        SubChain_Pic_PC_2 = 271,
        SubChain_Pic_Mobile_2 = 272,
        SubChain_Pic_URL_2 = 273
    }
}
