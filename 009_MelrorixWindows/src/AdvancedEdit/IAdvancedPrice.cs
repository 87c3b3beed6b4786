/*
 * Contract with a single SetPrice method that takes no arguments and returns nothing.
 */
namespace Melrorix.Windows.AdvancedEdit
{
    interface IAdvancedPrice
    {
        void SetPrice();
    }
}
