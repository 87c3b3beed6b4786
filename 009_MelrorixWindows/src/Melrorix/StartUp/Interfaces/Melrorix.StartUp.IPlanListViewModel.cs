/*
 * Extends the shared list contract with plan-only operations: adding a plan, loading a
 * negative-words dialog, applying a PlanUpdateValue and refreshing the advanced filter.
 */
namespace Melrorix.StartUp.Interfaces
{
    using Melrorix.Update;
    using Melrorix.Windows;
    using Melrorix.Windows.MyControl.NegativeWords;
    using RENNOTIA.Model.Common;

    public interface IPlanListViewModel : IListViewModel
    {
        void LoadNegatives(MyPlanNegativeWordsDlg negtiveWords);
        bool PlanAdd(bool continueVisible);
        void RefreshAdvancedFilter();
        void UpdateSetting(PlanUpdateValue aUpdateValue);

        string SearchCondition { get; set; }

        string SearchText { get; set; }

        bool ReportVisible { set; }
    }
}
