/*
 * Builds a new, unconfigured filter provider for a given control type. Each of the seven listed
 * FilterControlType values maps to its own provider class, and any other value returns null. A
 * fresh instance is made on every call, so the control that a provider caches in GetControl is
 * never shared between calls.
 */
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl.Filter
{
    public class FilterProviderFactory
    {
        /// <summary>
        /// 建立筛选项提供者
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public static FilterProvider CreateFilterProvider(FilterControlType controlType)
        {
            FilterProvider provider = null;
            switch (controlType)
            {
                case FilterControlType.NameText:
                    provider = new NameTextFilterProvider();
                    break;
                case FilterControlType.MultiSelect:
                    provider = new MultiSelectFilterProvider();
                    break;
                case FilterControlType.SingleSelect:
                    provider = new SingleSelectFilterProvider();
                    break;
                case FilterControlType.PriceRange:
                    provider = new PriceRangeFilterProvider();
                    break;
                case FilterControlType.UrlText:
                    provider = new UrlTextFilterProvider();
                    break;
                case FilterControlType.NumberRange:
                    provider = new NumberRangeFilterProvider();
                    break;
                case FilterControlType.PercentRange:
                    provider = new PercentRangeFilterProvider();
                    break;
            }
            // Still null when controlType matched no case, so callers must check before setting
            // properties or calling GetControl.
            return provider;
        }
    }
}
