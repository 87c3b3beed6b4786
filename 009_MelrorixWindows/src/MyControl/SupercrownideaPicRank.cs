namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 移动超级皇冠创意图片的位置（MSuperCrownideaPic.PicType，也是 PicList 中的下标）
    /// </summary>
    public enum SupercrownideaPicRank
    {
        Pic = 0,
        Activity1 = 1,
        Activity2 = 2
    }
}
