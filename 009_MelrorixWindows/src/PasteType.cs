/*
 * Four paste kinds: Past, SelectGroup, SelectPlan and Default.
 */
namespace Melrorix.Windows
{
    public enum PasteType
    {
        Past,
        SelectGroup,
        SelectPlan,
        Default
    }
}
