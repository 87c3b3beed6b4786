namespace RENNOTIA.Model
{
    /// <summary>
    /// 皇冠通投创意所有类型
    /// </summary>
    public enum CrownCommonKeyPicType
    {
        /// <summary>
        /// Zero-based, so the value is one less than the page number.
        /// </summary>
        Page1Pic = 0,
        Page2Pic = 1,
        Page3Pic = 2
    }
}
