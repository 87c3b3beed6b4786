/*
 * Contract for a subchain list view: clear, load, refresh button and error-tab state, and hold
 * search text, search mode and count text.
 */
namespace Melrorix.StartUp.Interfaces
{
    public interface ISubchainViewModel
    {
        void ClearUi();
        void Loading();
        void UpdateButtonState();
        void UpdateTabErrorInfo();

        string ListCount { get; set; }

        bool IsExactSearch { get; set; }

        string SearchCondition { get; set; }

        string SearchText { get; set; }
    }
}
