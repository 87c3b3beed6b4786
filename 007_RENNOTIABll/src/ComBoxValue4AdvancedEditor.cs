namespace RENNOTIA.Bll
{
    /// <summary>
    /// 高级编辑（前后缀）下拉框所选的编辑项；同一项的几个名称取同一值
    /// </summary>
    public enum ComBoxValue4AdvancedEditor
    {
        Keyword = 0,
        Title = 1,
        TITLE = 1,
        IdeaTitle = 1,
        D1 = 2,
        Description1 = 2,
        IdeaDescription1 = 2,
        D2 = 3,
        Description2 = 3,
        IdeaDescription2 = 3,
        D1AndD2 = 4,
        TitleAndDescription = 4,
        IdeaTitleAndDescription = 4,
        ExtraideaSubchainName = 5,
        ExtraideaSubchainUrl = 6,
        PCCrownCommonKey_RowName = 7,
        MobileCrownCommonKey_PageName = 8,
        PCSupercrownidea_Description = 9,
        SupercrownideaDes = 9,
        PCSupercrownidea_Subchain = 10,
        SupercrownideaSubchain = 10,
        PCSupercrownidea_Activity = 11,
        SupercrownideaActivity = 11,
        PCSupercrownidea_Columns = 12,
        SupercrownideaColumns = 12,
        MobileSupercrownidea_Description = 13,
        MobileSupercrownideaDes = 13,
        MobileSupercrownidea_Subchain = 14,
        MobileSupercrownideaSubchain = 14,
        MobileSupercrownidea_ActivitySubchain = 15,
        MobileSupercrownideaActivity_Activity_Subchain = 15,
        GroupName = 16,
        PlanName = 17
    }
}
