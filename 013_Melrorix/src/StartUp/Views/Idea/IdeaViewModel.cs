/*
 * Backs the idea tab's toolbar: it shows the report-summary tooltip with a fallback text, toggles
 * the advanced-filter button by ad type, and shows or hides the increment status bar from the
 * stored merge state. The constructor subscribes to the event aggregator, and OnViewAttached
 * reuses the same handler to sync the button. The conflict buttons forward to a shared
 * IncrementStatusViewModel. BtnDownIncrementClick persists the merge flag, hides the bar here and
 * on the plan, group and keyword view models, then reloads the idea view.
 */
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Group;
using Melrorix.StartUp.Views.Plan;
using Melrorix.StartUp.Views.Idea;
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

namespace Melrorix.StartUp.Views.Idea
{
    public class IdeaViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
    {
        #region 界面字段声明区

        public Models.Button BtnReportSummary;
        public Button BtnAdvancedFilter { get; set; }

        public ControlModel IncrementStatusBar { get; set; } = new ControlModel();

        /// <summary>
        /// The getter never returns null or empty. It falls back to a fixed text, so the tooltip
        /// still reads sensibly when GetTabReportDate yields nothing.
        /// </summary>
        public string ReportSummaryToolTip
        {
            get
            {
                if (!string.IsNullOrEmpty(reportSummaryToolTip))
                {
                    return reportSummaryToolTip;
                }
                return "未下载统计报告";
            }
            set
            {
                reportSummaryToolTip = value;
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        #endregion

        #region 变量申明区

        private readonly IEventAggregator _eventAggregator;
        private string reportSummaryToolTip;

        private IDbSettingBusiness dbSettingBusiness;

        private GroupViewModel groupViewModel;
        private ListViewModel planViewModel;

        private KeywordViewModel keywordViewModel;
        /// <summary>
        /// Captured once at construction. Every merge-state read and write here uses it.
        /// </summary>
        private DBKey dbkey;
        private IncrementStatusViewModel incrementStatusViewModel;

        #endregion

        #region 构造函数

        public IdeaViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            BtnReportSummary = new Models.Button("BtnReportSummary");
            BtnAdvancedFilter = new Button("BtnAdvancedFilter");

            // Registers this instance with the aggregator, which is how Handle receives
            // AdTypeChangedMessage.
            _eventAggregator.Subscribe(this);

            dbkey = BAccount.GetDBKey();
            dbSettingBusiness = IoC.Get<IDbSettingBusiness>();
            incrementStatusViewModel = IoC.Get<IncrementStatusViewModel>();
            // Initial bar state before any view attaches. OnViewAttached recomputes it.
            SetIncrementBarShow();
        }

        #endregion

        #region override

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            var summaryToolTip = ReportSummary.Instance.GetTabReportDate();
            ReportSummaryToolTip = summaryToolTip;

            // Handle reads only BAccount.CurrentAdType, so passing a new empty message brings the
            // button up to date on attach.
            Handle(new AdTypeChangedMessage());

            SetIncrementBarShow();
        }

        #endregion

        #region 顶部右侧按钮事件
        public void rbMenu_AdvancedFilterEvent()
        {
            FilterTemplateForm form = new FilterTemplateForm();
            // Applies the template and refreshes the UI only on OK. Unlike the group tab, no trace
            // event is logged here.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                MyApplication.SetFilterTemplate(form.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
            }
            form.Dispose();
        }
        #endregion

        #region 界面相关事件

        public void BtReportSummary_Click()
        {
            // Opens the report with the idea authority, then re-reads the date after it returns so
            // the tooltip reflects any change.
            ReportSummary.Instance.ShowReport(ReportAuthority.Idea);
            var toolTip = ReportSummary.Instance.GetTabReportDate();
            ReportSummaryToolTip = toolTip;
        }
        #endregion

        #region 消息处理
        public void Handle(AdTypeChangedMessage message)
        {
            // Search ad type shows the button; any other type collapses it out of layout.
            Visibility visibility = BAccount.CurrentAdType == MelrorixAdTypes.Search
                                        ? Visibility.Visible
                                        : Visibility.Collapsed;
            BtnAdvancedFilter.Visibility = visibility;
        }
        #endregion

        #region 增量

        public void BtnDownIncrementClick()
        {
            // The plan, group and keyword view models are resolved from IoC on each click so their
            // bars can be collapsed.
            planViewModel = IoC.Get<ListViewModel>();
            groupViewModel = IoC.Get<GroupViewModel>();
            keywordViewModel = IoC.Get<KeywordViewModel>();

            IncrementStatusBar.Visibility = Visibility.Collapsed;
            // Writes the merge flag with the same dbkey that SetIncrementBarShow reads, before any
            // bar is hidden.
            dbSettingBusiness.UpdateIsMerged(dbkey);
            planViewModel.CollapsedIncrement();
            groupViewModel.CollapsedIncrement();
            keywordViewModel.CollapsedIncrement();
            // Reloads the idea view only after every bar has been collapsed.
            MyApplication.C_Idea.Loading();
        }

        /// <summary>
        /// Called by sibling view models, for example GroupViewModel.BtnDownIncrementClick, so one
        /// merge hides this tab's bar too.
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
            // The bar is visible only when the query returns a non-empty sequence whose first
            // value is true. Examples: [] collapses, [false] collapses, [true] shows.
            if (!dbSettingBusiness.SelectIsMerged(dbkey).Any())
            { IncrementStatusBar.Visibility = Visibility.Collapsed; return; }
            if (!dbSettingBusiness.SelectIsMerged(dbkey).First())
            { IncrementStatusBar.Visibility = Visibility.Collapsed; return; }
            IncrementStatusBar.Visibility = Visibility.Visible;
        }

        #endregion
    }
}
