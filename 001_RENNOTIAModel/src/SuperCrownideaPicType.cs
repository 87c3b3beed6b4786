namespace RENNOTIA.Model
{
    /// <summary>
    /// 皇冠创意图片类型
    /// </summary>
    public enum SuperCrownideaPicType
    {
        /// <summary>
        /// 创意图
        /// </summary>
        Pic,
        /// <summary>
        /// 入口1图片
        /// </summary>
        Activity1Pic,
        /// <summary>
        /// 入口2图片
        /// </summary>
        Activity2Pic
    }
}
