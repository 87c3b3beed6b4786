/*
 * Backs the group tab's toolbar: it shows the report-summary tooltip, toggles the advanced-filter
 * button by ad type, and shows or hides the increment status bar from the stored merge state. The
 * constructor subscribes to the event aggregator so AdTypeChangedMessage updates the filter
 * button, and OnViewAttached reuses that handler to sync on attach. The conflict buttons forward
 * to a shared IncrementStatusViewModel. BtnDownIncrementClick persists the merge flag, hides the
 * bar here and on the plan, idea and keyword view models, then reloads the group view.
 */
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Idea;
using Melrorix.StartUp.Views.Plan;
using Melrorix.StartUp.Views.IncrementStatus;
using Melrorix.StartUp.Views.Keyword;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.API.Melrorix.Biz;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using static RENNOTIA.Common.Setting;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.API.Melrorix;

namespace Melrorix.StartUp.Views.Group
{
    public class GroupViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
    {
        #region 界面字段声明区

        public ControlModel BtnDownIncrement { get; set; } = new ControlModel();
        /// <summary>
        /// Its Visibility is driven only by Handle: visible for the search ad type, collapsed
        /// otherwise.
        /// </summary>
        public Button BtnAdvancedFilter { get; set; }

        public ControlModel IncrementStatusBar { get; set; } = new ControlModel();

        private string reportSummaryToolTip;
        public string ReportSummaryToolTip
        {
            get { return reportSummaryToolTip; }
            set
            {
                reportSummaryToolTip = value;
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }
        #endregion

        #region 变量申明区

        private readonly IEventAggregator _eventAggregator;

        private IDbSettingBusiness dbSettingBusiness;

        private IdeaViewModel ideaViewModel;
        private ListViewModel planViewModel;

        private KeywordViewModel keywordViewModel;
        private IncrementStatusViewModel incrementStatusViewModel;

        /// <summary>
        /// Read once at construction. All later merge-state reads and writes in this class use this
        /// captured key.
        /// </summary>
        private DBKey dbkey;

        #endregion

        #region 构造函数

        public GroupViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            BtnAdvancedFilter = new Button("BtnAdvancedFilter");

            // Registers this instance with the aggregator, which is how Handle receives
            // AdTypeChangedMessage.
            _eventAggregator.Subscribe(this);

            dbkey = BAccount.GetDBKey();
            dbSettingBusiness = IoC.Get<IDbSettingBusiness>();
            incrementStatusViewModel = IoC.Get<IncrementStatusViewModel>();
            // Sets the bar before any view exists. OnViewAttached recomputes it each time a view
            // attaches.
            SetIncrementBarShow();
        }

        #endregion

        #region override

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            var summaryToolTip = ReportSummary.Instance.GetTabReportDate();
            ReportSummaryToolTip = summaryToolTip;
            
            // Handle ignores its argument and reads only BAccount.CurrentAdType, so an empty
            // message is enough to sync the button at attach time.
            Handle(new AdTypeChangedMessage());

            SetIncrementBarShow();
        }

        #endregion

        #region 顶部右侧按钮事件
        public void rbMenu_AdvancedFilterEvent()
        {
            FilterTemplateForm form = new FilterTemplateForm();
            // The template is applied and the UI refreshed only on OK. The form is disposed
            // whether or not OK was chosen.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MyApplication.SetFilterTemplate(form.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
                TraceFramework.TraceUtil.TraceEvent(3006);
            }
            form.Dispose();
        }
        #endregion

        #region 界面相关事件

        public void BtReportSummary_Click()
        {
            // The tooltip is re-read after ShowReport returns, so it reflects any change made
            // while the report was open.
            ReportSummary.Instance.ShowReport(ReportAuthority.Group);
            var toolTip = ReportSummary.Instance.GetTabReportDate();
            ReportSummaryToolTip = toolTip;
        }

        #endregion

        #region 消息处理
        public void Handle(AdTypeChangedMessage message)
        {
            // Collapsed, unlike Hidden, also removes the button from layout for non-search ad
            // types.
            Visibility visibility = BAccount.CurrentAdType == MelrorixAdTypes.Search
                                        ? Visibility.Visible
                                        : Visibility.Collapsed;
            BtnAdvancedFilter.Visibility = visibility;
        }
        #endregion

        #region 增量

        public void BtnDownIncrementClick()
        {
            // The sibling view models are fetched from IoC on each click rather than kept from
            // construction.
            planViewModel = IoC.Get<ListViewModel>();
            ideaViewModel = IoC.Get<IdeaViewModel>();
            keywordViewModel = IoC.Get<KeywordViewModel>();

            IncrementStatusBar.Visibility = Visibility.Collapsed;
            // Writes the merge flag under the same dbkey that SetIncrementBarShow reads, before
            // the bars are hidden.
            dbSettingBusiness.UpdateIsMerged(dbkey);
            planViewModel.CollapsedIncrement();
            ideaViewModel.CollapsedIncrement();
            keywordViewModel.CollapsedIncrement();
            // Reloads the group view only after every bar has been collapsed.
            MyApplication.C_Group.Loading();
        }

        /// <summary>
        /// Called by sibling view models, for example from IdeaViewModel.BtnDownIncrementClick, so
        /// one merge hides the bar on every tab.
        /// </summary>
        public void CollapsedIncrement()
        {
            IncrementStatusBar.Visibility = Visibility.Collapsed;
        }

        public void VisibilityIncrement()
        {
            IncrementStatusBar.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// This and the next two handlers only delegate to the IncrementStatusViewModel resolved in
        /// the constructor.
        /// </summary>
        public void BtOnlineModifyClicked()
        {
            incrementStatusViewModel.BtOnlineModifyClicked();
        }

        public void BtNoConflictModifyClicked()
        {
            incrementStatusViewModel.BtNoConflictModifyClicked();
        }

        public void BtConflictModifyClicked()
        {
            incrementStatusViewModel.BtConflictModifyClicked();
        }
        #endregion

        #region 私有方法

        private void SetIncrementBarShow()
        {
            // The bar is visible only when the query returns at least one value and the first is
            // true. SelectIsMerged is queried twice here, so the second check sees a fresh result.
            // Examples: [] collapses, [false] collapses, [true, false] shows.
            if (!dbSettingBusiness.SelectIsMerged(dbkey).Any())
            { IncrementStatusBar.Visibility = Visibility.Collapsed; return; }
            if (!dbSettingBusiness.SelectIsMerged(dbkey).First())
            { IncrementStatusBar.Visibility = Visibility.Collapsed; return; }
            IncrementStatusBar.Visibility = Visibility.Visible;
        }

        #endregion
    }
}
