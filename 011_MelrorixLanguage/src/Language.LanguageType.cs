namespace Melrorix.Language
{
    /// <summary>
    /// 语言类型
    /// </summary>
    public enum LanguageType
    {
        /// <summary>
        /// 简体
        /// </summary>
        zh_CHS,

        /// <summary>
        /// 美式英文
        /// </summary>
        en_US,
    }
}
