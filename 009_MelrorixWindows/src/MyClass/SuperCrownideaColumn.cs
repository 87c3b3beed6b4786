namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// Slots of the column-index array that AccountDown fills from the header of a downloaded super crown idea file;
    /// slot 3 holds the encrypted id column, which AccountDown writes directly.
    /// </summary>
    public enum SuperCrownideaColumn
    {
        CpcPlanId = 0,
        GroupId = 1,
        ExtraideaId = 2,
        Pic = 4,
        PicUrl = 5,
        Description = 6,
        SubchainName = 7,
        SubchainUrl = 8,
        Table5Name = 9,
        Table5Url = 10,
        Table1Name = 11,
        Table2Name = 12,
        Table2Url = 13,
        Table3Name = 14,
        Table3Url = 15,
        Table4Name = 16,
        Table4Url = 17,
        Status = 18,
        Pause = 19,
        IsShadow = 20,
        AuditFailedReason = 21
    }
}
