namespace RENNOTIA.Model
{
    /// <summary>
    /// This enum starts at 1, so a default value of 0 matches no style.
    /// </summary>
    public enum SuperCrownideaStyle
    {
        /// <summary>
        /// 普通样式
        /// </summary>
        NormalStyle = 1,
         /// <summary>
         /// 加强样式
         /// </summary>
        StrongStyle = 2
    }
}
