namespace RENNOTIA.Model
{
    /// <summary>
    /// Values are fixed hex numbers 0 to 12; None is zero and is the default.
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0x00,
        /// <summary>
        /// 本地
        /// </summary>
        Loacl = 0x01,
        /// <summary>
        /// 百度
        /// </summary>
        Baidu = 0x02,
        /// <summary>
        /// 搜狗
        /// </summary>
        Melrorix = 0x03,
        /// <summary>
        /// soso搜搜
        /// </summary>
        Soso = 0x04,
        /// <summary>
        /// 谷歌
        /// </summary>
        Google = 0x05,
        /// <summary>
        /// 必应
        /// </summary>
        Bing = 0x06,
        /// <summary>
        /// 雅虎
        /// </summary>
        Yahoo = 0x07,
        /// <summary>
        /// facebook
        /// </summary>
        FaceBook = 0x08,
        /// <summary>
        /// 朋友网
        /// </summary>
        PengYou = 0x09,
        /// <summary>
        /// ADSense
        /// </summary>
        ADSense = 0x0A,
        /// <summary>
        /// ADMob
        /// </summary>
        ADMob = 0x0B,
        /// <summary>
        /// 奇虎360
        /// </summary>
        QH360 = 0x0C,
    }
}
