using System;
using RENNOTIA.Model;
using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Interfaces
{
    /// <summary>
    /// A view model the container keeps one instance of (Bootstrapper's registrations).
    /// </summary>
    public interface ISingleInstance
    {
    }

    /// <summary>
    /// The shell (MainViewModel).
    /// </summary>
    public interface IMainView
    {
        void SwitchAdTab(MelrorixAdTypes adType);
    }

    /// <summary>
    /// The tab bar of the search-promotion workspace (EditTabBarViewModel).
    /// </summary>
    public interface IEditTabBar
    {
        EditTabItem SelectedIndex { get; set; }

        EditTabButton TabAccount { get; }

        EditTabButton TabPlan { get; }

        EditTabButton TabGroup { get; }

        void SwitchEditTab(EditTabItem? tabItem = null);

        void UpdateTabError(EditTabItem item, bool isOn);
    }

    /// <summary>
    /// The filter template tree (FilterTemplateViewModel).
    /// </summary>
    public interface IFilterTemplate
    {
        event EventHandler OnFilterTemplateChanged;

        FilterTemplateNode CurrentFilterTemplateNode { get; set; }

        void RefreshFilterTemplateTree();

        FilterTemplateNode SetFilterTemplateByConType(RENNOTIA.Model.MelrorixEnum.SearchConType conType);
    }

    /// <summary>
    /// The account information tab (AccountInfoViewModel).
    /// </summary>
    public interface IAccountInfo
    {
    }

    /// <summary>
    /// The list view models of the material styles.
    /// </summary>
    public interface IBigImageViewModel
    {
    }

    public interface IPicSetViewModel
    {
    }

    public interface IPicTextViewModel
    {
    }

    public interface ISingleImageViewModel
    {
    }
}
