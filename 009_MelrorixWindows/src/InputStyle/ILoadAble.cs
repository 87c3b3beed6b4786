/*
 * Contract for a loadable part with a search control, an Enabled flag and a tab-error refresh.
 */
namespace Melrorix.Windows.InputStyle
{
    public interface ILoadAble
    {
        void Loading();

        TabSearchListControl SearchControl { get; }

        bool Enabled { get; set; }

        void UpdateTabErrorInfo();
    }
}
