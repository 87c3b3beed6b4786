/*
 * Defines a flat set of named integer codes, one per operation, grouped by region. The regions
 * cover account download steps, upload and counting, then edit actions for plans, groups,
 * keywords, ideas and the crown variants. After those come search-term report steps, other tools,
 * and import and export. Only the first member has an explicit value, so each code's number comes
 * from its position in the declaration.
 */
namespace RENNOTIA.BizConstants.validator.constants
{
    public enum MonitorFunctionCode
    {
        #region 下载帐户树操作
        /// <summary>
        /// Numbering starts at zero here, and each following member is one more than the one before
        /// it, across region boundaries. So AccountDownloadClearData is 1 and ExportBackup is 151.
        /// </summary>
        AccountDownloadFileTime = 0,
        AccountDownloadClearData,
        /// <summary>
        /// The parse codes come in Time/Count pairs for each data kind. Each Time code is even and
        /// its Count partner is the next odd value, for example PlanDataTime 2 and PlanDataCount 3.
        /// </summary>
        AccountDownloadParsePlanDataTime,
        AccountDownloadParsePlanDataCount,
        AccountDownloadParseGroupDataTime,
        AccountDownloadParseGroupDataCount,
        AccountDownloadParseIdeaDataTime,
        AccountDownloadParseIdeaDataCount,
        AccountDownloadParseCrownstyleDataTime,
        AccountDownloadParseCrownstyleDataCount,
        AccountDownloadParseKeywordDataTime,
        AccountDownloadParseKeywordDataCount,
        AccountDownloadParsePCsuperkeywordDataTime,
        AccountDownloadParsePCsuperkeywordDataCount,
        AccountDownloadParseMBsuperkeywordDataTime,
        AccountDownloadParseMBsuperkeywordDataCount,
        AccountDownloadParsePCsupercrownideaDataTime,
        AccountDownloadParsePCsupercrownideaDataCount,
        AccountDownloadParseMBsupercrownideaDataTime,
        AccountDownloadParseMBsupercrownideaDataCount,
        AccountDownloadParsePCcrowncommonkeyDataTime,
        AccountDownloadParsePCcrowncommonkeyDataCount,
        AccountDownloadParseMBcrowncommonkeyDataTime,
        AccountDownloadParseMBcrowncommonkeyDataCount,
        AccountDownloadParsePCcrownlistDataTime,
        AccountDownloadParsePCcrownlistDataCount,
        AccountDownloadParseMBcrownlistDataTime,
        AccountDownloadParseMBcrownlistDataCount,
        #endregion
        #region 上传帐户树操作
        /// <summary>
        /// The 28 download codes take 0 through 27, so AccountUpload is 28 and AccountCounts is 29.
        /// </summary>
        AccountUpload,
        #endregion
        #region 统计帐户属性
        AccountCounts,
        #endregion
        #region 推广计划操作
        /// <summary>
        /// Plan codes run from 30 (PlanAdd) to 38 (PlanCut). Inserting a member anywhere shifts
        /// every later code by one, so anything that stores or compares these integers would see
        /// different numbers.
        /// </summary>
        PlanAdd,//计划新建
        PlanDelete,//计划删除
        PlanRestore,//计划恢复
        PlanTextReplace,//计划文本替换
        PlanPreSuf,//计划前后缀
        PlanAddNegativeWords,//计划添加否定关键词
        PlanSearchNegativeWords,//计划添加到否定关键词搜索框
        PlanCopy,//计划复制
        PlanCut,//计划移动
        #endregion
        #region 推广组操作
        /// <summary>
        /// Group codes run from 39 to 47.
        /// </summary>
        GroupSingleAdd,
        GroupMultiAdds,
        GroupDelete,
        GroupRestore,
        GroupTextReplace,
        GroupPreSuf,
        GroupAddNegativeWords,
        GroupCopy,
        GroupCut,
        #endregion
        #region 关键词操作
        /// <summary>
        /// Keyword codes run from 48 to 58.
        /// </summary>
        KeywordSingleAdd, 
        KeywordMultiAdds, 
        KeywordMultiAddsSelectPlan,
        KeywordMultiAddsInputPlan,
        KeywordDelete, 
        KeywordRestore, 
        KeywordPageReview,
        KeywordTextReplace, 
        KeywordPreSuf, 
        KeywordAdvancedPrice, 
        KeywordAdvancedUrl,
        #endregion
        #region 创意操作
        /// <summary>
        /// Idea codes run from 59 to 68.
        /// </summary>
        IdeaSingleAdd,
        IdeaMultiAdds,
        IdeaMultiAddsSelectPlan,
        IdeaMultiAddsInputPlan,
        IdeaDelete,
        IdeaShadowDelete,
        IdeaRestore,
        IdeaTextReplace,
        IdeaPreSuf,
        IdeaAdvancedUrl,
        #endregion
        #region 皇冠样式操作
        /// <summary>
        /// Crown style codes run from 69 to 76.
        /// </summary>
        CrownStyleSingleAdd,
        CrownStyleMultiAdds,
        CrownStyleDelete,
        CrownStyleRestore,
        CrownStyleTextReplace,
        CrownStylePreSuf,
        CrownStyleAdvancedUrl,
        CrownStylePreview,
        #endregion
        #region 皇冠展示推广操作PC
        /// <summary>
        /// The PC and wireless common-key blocks hold eight codes each: 77 to 84 here, and 85 to 92
        /// for the MB block.
        /// </summary>
        PCCrownCommonKeyMultiAdds,
        PCCrownCommonKeyDelete,
        PCShadowCrownCommonKeyDelete,
        PCCrownCommonKeyRestore,
        PCCrownCommonKeyTextReplace,
        PCCrownCommonKeyPreSuf,
        PCCrownCommonKeyAdvancedUrl,
        PCCrownCommonKeyPreview,
        #endregion
        #region 皇冠展示推广操作无线
        MBCrownCommonKeyMultiAdds,
        MBCrownCommonKeyDelete,
        MBShadowCrownCommonKeyDelete,
        MBCrownCommonKeyRestore,
        MBCrownCommonKeyTextReplace,
        MBCrownCommonKeyPreSuf,
        MBCrownCommonKeyAdvancedUrl,
        MBCrownCommonKeyPreview,
        #endregion
        #region 皇冠店铺推广操作PC
        /// <summary>
        /// The crown list blocks use the same eight-code layout: PC 93 to 100, MB 101 to 108.
        /// </summary>
        PCCrownListMultiAdds,
        PCCrownListDelete,
        PCShadowCrownListDelete,
        PCCrownListRestore,
        PCCrownListTextReplace,
        PCCrownListPreSuf,
        PCCrownListAdvancedUrl,
        PCCrownListPreview,
        #endregion
        #region 皇冠店铺推广操作无线
        MBCrownListMultiAdds,
        MBCrownListDelete,
        MBShadowCrownListDelete,
        MBCrownListRestore,
        MBCrownListTextReplace,
        MBCrownListPreSuf,
        MBCrownListAdvancedUrl,
        MBCrownListPreview,
        #endregion
        #region 超级皇冠关键词操作PC
        /// <summary>
        /// The super crown keyword blocks hold three codes each: PC 109 to 111, MB 112 to 114.
        /// </summary>
        PCSuperCrownKeyBuyKeywords,
        PCSuperCrownKeyDelete,
        PCSuperCrownKeyRestore,
        #endregion
        #region 超级皇冠关键词操作无线端
        MBSuperCrownKeyBuyKeywords,
        MBSuperCrownKeyDelete,
        MBSuperCrownKeyRestore,
        #endregion
        #region 超级皇冠创意操作PC
        /// <summary>
        /// The PC super crown idea block has seven codes (115 to 121) and the MB block below has
        /// eight (122 to 129). Matching positions in the two blocks do not line up.
        /// </summary>
        PCSuperCrownIdeaMultiAdds,
        PCSuperCrownIdeaDelete,
        PCSuperCrownIdeaShadowDelete,
        PCSuperCrownIdeaRestore,
        PCSuperCrownIdeaTextReplace,
        PCSuperCrownIdeaPreSuf,
        PCSuperCrownIdeaAdvancedUrl,
        #endregion
        #region 超级皇冠创意操作无线端
        MBSuperCrownIdeaMultiAdds,
        MBSuperCrownIdeaDelete,
        MBSuperCrownIdeaShadowDelete,
        MBSuperCrownIdeaRestore,
        MBSuperCrownIdeaTextReplace,
        MBSuperCrownIdeaPreSuf,
        MBSuperCrownIdeaAdvancedUrl,
        MBSuperCrownIdeaPreview,
        #endregion
        #region 报告中搜索词报告操作
        /// <summary>
        /// Search-term report codes run from 130 to 137.
        /// </summary>
        ReportSearchTermFormShow,
        ReportSearchTermKeywordsSelectionFormShow,
        ReportSearchTermDateRangeModification,
        ReportSearchTermDeviceTypeModification,
        ReportSearchTermGeneration,
        ReportSearchTermAddToNegativeWords,
        ReportSearchTermAddToKeywords,
        ReportSearchExport,
        #endregion
        #region 其他功能
        /// <summary>
        /// Other tool codes run from 138 to 143.
        /// </summary>
        UpdateQualityAndStatus,
        PagePreview,//页面预览
        KeywordRecomend,
        KeywordGroup,
        KeywordRepeatedSearch,
        StatisticReport,
        #endregion
        #region 导入导出操作
        /// <summary>
        /// Import and export codes run from 144 to 151.
        /// </summary>
        ImportAdd,
        ImportModify,
        ImportOther,
        ImportBackup,
        ExportAccount,
        ExportSummary,
        ExportReport,
        /// <summary>
        /// This is the last member, value 151. It has no trailing comma, so appending a member
        /// needs a comma added here.
        /// </summary>
        ExportBackup
        #endregion
    }
}
