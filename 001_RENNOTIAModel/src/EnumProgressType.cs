namespace RENNOTIA.Model
{
    /// <summary>
    /// Download progress steps in run order. Each analyse step is followed by its save step, and
    /// Over (41) is the final value.
    /// </summary>
    public enum EnumProgressType: int
    {
        None = 0,
        BeginRun = 1,
        GetFileID = 2,
        GetFileStatus = 3,
        GetDownFilePath = 4,
        /// <summary>
        /// This value sits among the download steps but is numbered like any other step.
        /// </summary>
        NetworkException = 5,
        DownFile = 6,
        UnMakeZipFile = 7,
        UnMakeZipAllFile = 8,
        GetFilePath = 9,
        DeleteHistoryData=10,
        AnalyticAccount = 11,
        SaveAccount =12,
        AnalyticPlan=13,
        SavePlan =14,
        AnalyticGroup=15,
        SaveGroup=16,
        AnalyticIdea=17,
        SaveIdea=18,
        AnalyticExtraIdea=19,
        SavePcExtraIdea=20,
        SaveMobileExtraIdea=21,
        AnalyticKeyword=22,
        SaveKeyword=23,
        AnalyticSuperCrownkeyword=24,
        SaveSuperCrownkeyword=25,
        AnalyticMobileSuperCrownkeyword=26,
        SaveMobileSuperCrownkeyword = 27,
        AnalyticSuperCrownidea=28,
        SaveSuperCrownidea=29,
        AnalyticMobileSuperCrownidea=30,
        SaveMobileSuperCrownidea=31,
        AnalyticPcCrownCommonkey=32,
        SavePcCrownCommonkey=33,
        AnalyticMobileCrownCommonkey=34,
        SaveMobileCrownCommonkey=35,
        AnalyticPcCrownList=36,
        SavePcCrownList=37,
        AnalyticMobileCrownList=38,
        SaveMobileCrownList=39,
        AllDownComplete=40,
        Over = 41

    }
}
