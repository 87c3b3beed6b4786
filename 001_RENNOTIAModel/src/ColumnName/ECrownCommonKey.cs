/*
 * Names twenty consecutive values from 0 to 19, with the same names and numbers as ECrownList for
 * 0 through 18 and PicList added at 19.
 */
namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠通用词
    /// </summary>
    public enum ECrownCommonKey
    {
        Extraideauuid = 0,
        ExtraideaId = 1,
        Planuuid = 2,
        CpcPlanId = 3,
        Groupuuid = 4,
        GroupId = 5,
        IsNew = 6,
        Status = 7,
        IsShadow = 8,
        Tag = 9,
        LocalState = 10,
        DeviceType = 11,
        Pause = 12,
        PauseTag = 13,
        PauseBackup = 14,
        CreateTime = 15,
        UpdateTime = 16,
        AuditFailedReason = 17,
        SubchainList = 18,
        PicList = 19
    }
}
