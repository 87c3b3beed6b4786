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
        /// <summary>
        /// The names below stand for the style their callers mean and share its value above, as the wizard
        /// (Strengthen), the downloads and the PC edit store it: 普通样式 has no activity picture (isHaveOtherStyle's
        /// Text), 32-character activities, up to 12-byte sub-chains of which the fourth is optional and no activity
        /// sub-links; 加强样式 (Icon) the activity pictures and sub-links. Gif, a seed that stands for no style, keeps its own.
        /// </summary>
        Text = NormalStyle,
        Icon = StrongStyle,
        Normal = NormalStyle,
        Twin = StrongStyle,
        Ordinary = NormalStyle,
        Activity = StrongStyle,
        Gif = 9,
        Strong = StrongStyle,
        Standard = NormalStyle,
        SUBJECT = NormalStyle,
        go = NormalStyle,
        strong = StrongStyle,
        Strengthen = StrongStyle
    }
}
