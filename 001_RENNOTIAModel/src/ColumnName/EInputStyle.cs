/*
 * Names eighteen consecutive values from 0 to 17. Each Tag entry comes right after its value and
 * before its Backup, as MainTitle 2, MainTitleTag 3 and MainTitleBackup 4.
 */
namespace RENNOTIA.Model.ColumnName
{
    public enum EInputStyle
    {
        Styleuuid = 0,
        StyleId = 1,
        MainTitle = 2,
        MainTitleTag = 3,
        MainTitleBackup = 4,
        SubTitle = 5,
        SubTitleTag = 6,
        SubTitleBackup = 7,
        Status = 8,
        Tag = 9,
        LocalState = 10,
        IsShadow = 11,
        PlanCount = 12,
        GroupCount = 13,
        RepeatTag = 14,
        CreateTime = 15,
        UpdateTime = 16,
        AuditFailedReason = 17
    }
}
