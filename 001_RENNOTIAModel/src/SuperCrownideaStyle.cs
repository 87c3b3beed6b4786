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
        StrongStyle = 2,
        Text = 3,
        Icon = 4,
        Normal = 5,
        Twin = 6,
        Ordinary = 7,
        Activity = 8,
        Gif = 9,
        Strong = 10,
        Standard = 11,
        SUBJECT = 12,
        go = 13,
        strong = 14,
        Strengthen = StrongStyle
    }
}
