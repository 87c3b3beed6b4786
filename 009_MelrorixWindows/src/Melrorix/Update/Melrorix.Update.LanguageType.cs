/*
 * Two language choices, named after the Simplified Chinese and US English culture codes.
 */
namespace Melrorix.Update
{
    public enum LanguageType
    {
        zh_CHS,
        en_US
    }
}
