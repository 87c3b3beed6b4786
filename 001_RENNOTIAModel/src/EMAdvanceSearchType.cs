namespace RENNOTIA.Model
{
    /// <summary>
    /// Advanced search targets, numbered from 0 to 20. Their order differs from EditTabItem, so a
    /// value of one cannot stand for the other.
    /// </summary>
    public enum EMAdvanceSearchType : int
    {
        Plan = 0,
        Group = 1,
        Keyword = 2,
        Idea = 3,
        Extraidea = 4,
        SuperCrownidea = 5,
        MobileSuperCrownidea = 6,
        SuperCrownkeyword = 7,
        MobileSupercrownkeyword = 8,
        PCCrownCommonKey = 9,
        MobileCrownCommonKey = 10,
        PCCrownList = 11,
        MobileCrownList = 12,
        InputStyle = 13,
        InputBind = 14,
        Subchain = 15,
        SingleImage = 16,
        PicText = 17,
        PicSet = 18,
        Common = 19,
        BigImage = 20,
    }
}
