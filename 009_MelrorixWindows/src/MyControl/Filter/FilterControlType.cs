/*
 * Seven filter input kinds: text fields, single or multiple selection, and ranges.
 */
namespace Melrorix.Windows.MyControl.Filter
{
    public enum FilterControlType
    {
        NameText, MultiSelect, SingleSelect, PriceRange, NumberRange, PercentRange,UrlText
    }
}
