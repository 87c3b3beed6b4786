/*
 * Gives integer values to the slots named here, then adds many further names for the same numbers.
 * The base members, None to MobileActivity2Subchain3, run from 0 to 34 with 27 and 31 unused.
 * Every later name is either an alias equal to a base member or holds a number of its own between
 * 67 and 273. Two names therefore compare equal only when one is declared as the other, whatever
 * their spelling suggests.
 */
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 子链排名
    /// </summary>
    public enum SupercrownideaSubchainRank
    {
        /// <summary>
        /// Only the base members up to MobileActivity2Subchain3 carry a Description; the aliases
        /// add names but no descriptions, and ToString on a shared value may return any of its
        /// names.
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
        // The PC idea's ranks as the download and the add wizard store them (sub-chains 1-4, activities 5-6, list rows 7-26,
        // the first row text only) under the names its grid table, check, upload and upload answer read them by.
        子推广1 = Subchain1,
        子推广2 = Subchain2,
        子推广3 = Subchain3,
        子推广4 = Subchain4,
        行动号召1 = Activity1,
        行动号召2 = Activity2,
        /// <summary>
        /// 推广链接r_c maps to RowrColumnc, whose value is 7 + 5 × (r − 1) + (c − 1); for example,
        /// 推广链接3_2 is 7 + 10 + 1 = 18.
        /// </summary>
        推广链接1_1 = Row1Column1,
        推广链接1_2 = Row1Column2,
        推广链接1_3 = Row1Column3,
        推广链接1_4 = Row1Column4,
        推广链接1_5 = Row1Column5,
        推广链接2_1 = Row2Column1,
        推广链接2_2 = Row2Column2,
        推广链接2_3 = Row2Column3,
        推广链接2_4 = Row2Column4,
        推广链接2_5 = Row2Column5,
        推广链接3_1 = Row3Column1,
        推广链接3_2 = Row3Column2,
        推广链接3_3 = Row3Column3,
        推广链接3_4 = Row3Column4,
        推广链接3_5 = Row3Column5,
        推广链接4_1 = Row4Column1,
        推广链接4_2 = Row4Column2,
        推广链接4_3 = Row4Column3,
        推广链接4_4 = Row4Column4,
        推广链接4_5 = Row4Column5,
        // The mobile idea's ranks as its add wizard and the download store them (sub-chains 1-4, activities 5-6, activity
        // sub-links 28-30 and 32-34) under the names its grid table and tooltips, edit panel and dialogs, check and upload read them by.
        移动行动号召1_1 = MobileActivity1Subchain1,
        /// <summary>
        /// The 移动行动号召 names take 28 to 30 and 32 to 34, and no name in this enum takes 27 or 31.
        /// </summary>
        移动行动号召1_2 = MobileActivity1Subchain2,
        移动行动号召1_3 = MobileActivity1Subchain3,
        移动行动号召2_1 = MobileActivity2Subchain1,
        移动行动号召2_2 = MobileActivity2Subchain2,
        移动行动号召2_3 = MobileActivity2Subchain3,
        /// <summary>
        /// ActivityOne to Chain1 hold their own values, 67 to 71, and are not aliases of Activity1
        /// or Subchain1, so they do not compare equal to those.
        /// </summary>
        ActivityOne = 67,
        ActivityOneChainOne = 68,
        ActivityTwo = 69,
        ActivityTwoChainOne = 70,
        Chain1 = 71,
        Description = None,
        CN4 = Subchain4,
        A2 = Activity2,
        A1 = Activity1,
        /// <summary>
        /// C1 is Row1Column1 (7) and C4 is Row1Column5 (11), while C5 and C6 further down are
        /// Activity1 and Activity2 (5 and 6); FOUR_W is Row4Column5 (26) and EIGHT_W is Row2Column1
        /// (12).
        /// </summary>
        C1 = Row1Column1,
        FOUR_W = Row4Column5,
        C4 = Row1Column5,
        EIGHT_W = Row2Column1,
        MbActvity1 = Activity1,
        MbActvity2 = Activity2,
        MbSubchain4 = Subchain4,
        RightChain1Name = Subchain1,
        RightChain2Name = Subchain2,
        RightChain3Name = Subchain3,
        RightChain4Name = Subchain4,
        Activity1Name = Activity1,
        Activity2Name = Activity2,
        /// <summary>
        /// BottomChainnName is list slot n counted along rows of five, with value 6 + n, so
        /// BottomChain13Name is Row3Column3, 19.
        /// </summary>
        BottomChain1Name = Row1Column1,
        BottomChain2Name = Row1Column2,
        BottomChain3Name = Row1Column3,
        BottomChain4Name = Row1Column4,
        BottomChain5Name = Row1Column5,
        BottomChain6Name = Row2Column1,
        BottomChain7Name = Row2Column2,
        BottomChain8Name = Row2Column3,
        BottomChain9Name = Row2Column4,
        BottomChain10Name = Row2Column5,
        BottomChain11Name = Row3Column1,
        BottomChain12Name = Row3Column2,
        BottomChain13Name = Row3Column3,
        BottomChain14Name = Row3Column4,
        BottomChain15Name = Row3Column5,
        BottomChain16Name = Row4Column1,
        BottomChain17Name = Row4Column2,
        BottomChain18Name = Row4Column3,
        BottomChain19Name = Row4Column4,
        BottomChain20Name = Row4Column5,
        /// <summary>
        /// ActivitynSubChainName counts the six activity sub-links in order, so
        /// Activity4SubChainName is MobileActivity2Subchain1, 32.
        /// </summary>
        Activity1SubChainName = MobileActivity1Subchain1,
        Activity2SubChainName = MobileActivity1Subchain2,
        Activity3SubChainName = MobileActivity1Subchain3,
        Activity4SubChainName = MobileActivity2Subchain1,
        Activity5SubChainName = MobileActivity2Subchain2,
        Activity6SubChainName = MobileActivity2Subchain3,
        // The download's names for the activities' texts.
        Main = Activity1,
        /// <summary>
        /// EventImage2 equals Activity2, 6, like AdSlogan, A2 and MbActvity2.
        /// </summary>
        EventImage2 = Activity2,
        /// <summary>
        /// Column1Name to Column5Name3 are new values from 117 to 136, four per column: ColumnkName
        /// with suffix n (none counts as 0) is 117 + 4 × (k − 1) + n, so Column3Name2 is 127.
        /// </summary>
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
        /// <summary>
        /// left_Title to left_PicUrl take 137 to 142 and equal no base slot.
        /// </summary>
        left_Title = 137,
        left_Description1 = 138,
        left_Description2 = 139,
        left_Description3 = 140,
        left_Tags = 141,
        left_PicUrl = 142,
        ActivityUrl = Activity1,
        AdSlogan = Activity2,
        /// <summary>
        /// TextSubChain1 and TextSubChain4 are Subchain1 and Subchain4, 1 and 4, and no
        /// TextSubChain2 or TextSubChain3 is declared.
        /// </summary>
        TextSubChain1 = Subchain1,
        TextSubChain4 = Subchain4,
        /// <summary>
        /// BigLink, MediumLink, BaseLink and ExpertLink name rows one to four of the list, so
        /// MediumLink3 is Row2Column3, 14.
        /// </summary>
        BigLink1 = Row1Column1,
        BigLink2 = Row1Column2,
        BigLink3 = Row1Column3,
        BigLink4 = Row1Column4,
        BigLink5 = Row1Column5,
        MediumLink1 = Row2Column1,
        MediumLink2 = Row2Column2,
        MediumLink3 = Row2Column3,
        MediumLink4 = Row2Column4,
        MediumLink5 = Row2Column5,
        BaseLink1 = Row3Column1,
        BaseLink2 = Row3Column2,
        BaseLink3 = Row3Column3,
        BaseLink4 = Row3Column4,
        BaseLink5 = Row3Column5,
        ExpertLink1 = Row4Column1,
        ExpertLink2 = Row4Column2,
        ExpertLink3 = Row4Column3,
        ExpertLink4 = Row4Column4,
        ExpertLink5 = Row4Column5,
        /// <summary>
        /// MobileActivity1 to MobileSlogan3 hold their own values, 167 to 172, so MobileActivity1
        /// is neither Activity1 (5) nor MobileActivity1Subchain1 (28).
        /// </summary>
        MobileActivity1 = 167,
        MobileActivity2 = 168,
        MobileActivity3 = 169,
        MobileSlogan1 = 170,
        MobileSlogan2 = 171,
        MobileSlogan3 = 172,
        C5 = Activity1,
        C6 = Activity2,
        SUBCHAIN1 = Subchain1,
        SUBCHAIN2 = Subchain2,
        SUBCHAIN3 = Subchain3,
        SUBCHAIN4 = Subchain4,
        ACTIVITY_TITLE_1 = Activity1,
        ACTIVITY1_FIRST_SELLING_POINT = MobileActivity1Subchain1,
        ACTIVITY1_SECOND_SELLING_POINT = MobileActivity1Subchain2,
        ACTIVITY1_THIRD_SELLING_POINT = MobileActivity1Subchain3,
        ACTIVITY_TITLE_2 = Activity2,
        ACTIVITY2_FIRST_SELLING_POINT = MobileActivity2Subchain1,
        ACTIVITY2_SECOND_SELLING_POINT = MobileActivity2Subchain2,
        ACTIVITY2_THIRD_SELLING_POINT = MobileActivity2Subchain3,
        b1 = Subchain1,
        b2 = Subchain2,
        b3 = Subchain3,
        b4 = Subchain4,
        SubchainColumn1x = Row1Column1,
        /// <summary>
        /// ONE to FOUR are Subchain1 to Subchain4 (1 to 4), while the lower-case one and two are
        /// Activity1 and Activity2 (5 and 6).
        /// </summary>
        ONE = Subchain1,
        TWO = Subchain2,
        THREE = Subchain3,
        FOUR = Subchain4,
        one = Activity1,
        two = Activity2,
        /// <summary>
        /// FisrtSharedStrong and SecondSharedStrong take the first sub-link of each activity (28
        /// and 32), the names ending in 1 take the second (29 and 33) and the Strong names take the
        /// third (30 and 34).
        /// </summary>
        FisrtSharedStrong = MobileActivity1Subchain1,
        SecondSharedStrong = MobileActivity2Subchain1,
        FisrtSharedStrong1 = MobileActivity1Subchain2,
        SecondSharedStrong1 = MobileActivity2Subchain2,
        FisrtStrong = MobileActivity1Subchain3,
        SecondStrong = MobileActivity2Subchain3,
        /// <summary>
        /// Xn is list slot n counted along rows of five, with value 6 + n, declared column by
        /// column, so X12 is Row3Column2, 18.
        /// </summary>
        X1 = Row1Column1,
        X6 = Row2Column1,
        X11 = Row3Column1,
        X16 = Row4Column1,
        X2 = Row1Column2,
        X7 = Row2Column2,
        X12 = Row3Column2,
        X17 = Row4Column2,
        X3 = Row1Column3,
        X8 = Row2Column3,
        X13 = Row3Column3,
        X18 = Row4Column3,
        X4 = Row1Column4,
        X9 = Row2Column4,
        X14 = Row3Column4,
        X19 = Row4Column4,
        X5 = Row1Column5,
        X10 = Row2Column5,
        X15 = Row3Column5,
        X20 = Row4Column5,
        /// <summary>
        /// C2 and C3 hold values of their own, 224 and 225, unlike C1 and C4, which are list slots.
        /// </summary>
        C2 = 224,
        C3 = 225,
        ActionLink1 = Activity1,
        ActionLink2 = Activity2,
        SubchainLink1 = Subchain1,
        SubchainLink2 = Subchain2,
        SubchainLink3 = Subchain3,
        SubchainLink4 = Subchain4,
        /// <summary>
        /// ActivityLink1 to ActivityLink6 walk the sub-links of both activities, 28 to 30 and then
        /// 32 to 34.
        /// </summary>
        ActivityLink1 = MobileActivity1Subchain1,
        ActivityLink2 = MobileActivity1Subchain2,
        ActivityLink3 = MobileActivity1Subchain3,
        ActivityLink4 = MobileActivity2Subchain1,
        ActivityLink5 = MobileActivity2Subchain2,
        ActivityLink6 = MobileActivity2Subchain3,
        /// <summary>
        /// From MChainPath1 on, every member holds its own value from 238 to 273, with no aliases.
        /// </summary>
        MChainPath1 = 238,
        MChainText1 = 239,
        /// <summary>
        /// Rank5 and Rank6 are 240 and 241, not the 5 and 6 of Activity1 and Activity2.
        /// </summary>
        Rank5 = 240,
        Rank6 = 241,
        /// <summary>
        /// SubChain_1 to SubChain_4 are 242 to 245 and do not equal Subchain1 to Subchain4 or
        /// SUBCHAIN1 to SUBCHAIN4, which are 1 to 4.
        /// </summary>
        SubChain_1 = 242,
        SubChain_2 = 243,
        SubChain_3 = 244,
        SubChain_4 = 245,
        SubChain_Activity_1 = 246,
        SubChain_Activity_2 = 247,
        /// <summary>
        /// RowName1 to Row4Name5 are 248 to 267, five per row, with RowName as row one, so row r,
        /// name c is 248 + 5 × (r − 1) + (c − 1); Row3Name2 is 259.
        /// </summary>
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
        /// <summary>
        /// The six SubChain_Pic names take 268 to 273, in PC, Mobile, URL order twice.
        /// </summary>
        SubChain_Pic_PC = 268,
        SubChain_Pic_Mobile = 269,
        SubChain_Pic_URL = 270,
        SubChain_Pic_PC_2 = 271,
        SubChain_Pic_Mobile_2 = 272,
        SubChain_Pic_URL_2 = 273
    }
}
