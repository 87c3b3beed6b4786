/*
 * Names twenty consecutive int values from 0 to 19. SubchainList and PicList are 18 and 19 as in
 * ECrownCommonKey, but Tag, LocalState and Pause are 7, 8 and 9 here.
 */
namespace RENNOTIA.Model
{
    public enum EShadowExtraidea : int
    {
        Extraideauuid = 0,
        ExtraideaId = 1,
        Planuuid = 2,
        CpcPlanId = 3,
        Groupuuid = 4,
        GroupId = 5,
        IsNew = 6,
        Tag = 7,
        LocalState = 8,
        Pause = 9,
        SubchainStatus = 10,
        PicStatus = 11,
        CreateTime = 12,
        UpdateTime = 13,
        DeviceType = 14,
        Validity = 15,
        SubchainAuditFailedReason = 16,
        PicAuditFailedReason = 17,
        SubchainList = 18,
        PicList = 19,
    }
}
