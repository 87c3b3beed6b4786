/*
 * Base contract for list views: load all or selected rows, clear, refresh buttons and error tabs,
 * and hold search text, exact-match flag, count text, edit flag and selected ids.
 */
namespace Melrorix.StartUp.Interfaces
{
    using System.Collections.Generic;

    public interface IListViewModel
    {
        void ClearUi();
        void Loading();
        void LoadingSelected();
        void UpdateButtonState();
        void UpdateTabErrorInfo();

        bool EditIsEnabled { get; set; }

        bool IsExactSearch { get; set; }

        string ListCount { get; set; }

        string SearchCondition { get; set; }

        string SearchText { get; set; }

        List<string> SelectedUUIDs { get; set; }
    }
}
