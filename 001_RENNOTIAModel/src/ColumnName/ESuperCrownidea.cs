/*
 * Names twenty-four consecutive values from 0 to 23. The first seven match ECrownCommonKey, but
 * IsShadow is 7 and Status 8 here, the reverse of that enum, so a member cast by number to the
 * other enum lands on a different name.
 */
namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠创意
    /// </summary>
    public enum ESuperCrownidea
    {
        Extraideauuid = 0,
        ExtraideaId = 1,
        Planuuid = 2,
        CpcPlanId = 3,
        Groupuuid = 4,
        GroupId = 5,
        IsNew = 6,
        IsShadow = 7,
        Status = 8,
        Style = 9,
        AuditFailedReason = 10,
        Tag = 11,
        LocalState = 12,
        DeviceType = 13,
        Description = 14,
        DescriptionTag = 15,
        DescriptionBackup = 16,
        Pause = 17,
        PauseTag = 18,
        PauseBackup = 19,
        CreateTime = 20,
        UpdateTime = 21,
        SubchainList = 22,
        PicList = 23
    }
}
