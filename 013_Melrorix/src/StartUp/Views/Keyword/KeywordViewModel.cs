/*
 * View model behind the keyword tab's toolbar: bindable Button models, click handlers that open
 * WinForms dialogs or call into MyApplication.C_KeyWord and C_SearchPromotion, and an increment
 * status bar. Button visibility depends on the current ad type and account kind and is set by the
 * two message handlers, which OnViewAttached also calls directly so a fresh view starts in the
 * right state. The increment bar shows only when the first IsMerged flag stored for the current DB
 * key is true. Downloading the increment clears that flag and collapses the matching bars on the
 * plan, group and idea view models too.
 */
namespace Melrorix.StartUp.Views.Keyword
{
    using Caliburn.Micro;
    using Melrorix.StartUp.Messages;
    using Melrorix.StartUp.Views.Group;
    using Melrorix.StartUp.Views.Plan;

    using Melrorix.StartUp.Views.Idea;
    using Melrorix.StartUp.Views.IncrementStatus;
    using Melrorix.StartUp.Interfaces;
    using Melrorix.Windows;
    using Melrorix.Language;
    using System;
    using System.Linq;
    using System.Windows;
    using RENNOTIA.Bll;
    using RENNOTIA.Model;
    using RENNOTIA.Model.MelrorixEnum;
    using RENNOTIA.Bll.Interfaces;
    using System.Windows.Forms;
    using Melrorix.StartUp.Models;
    using System.Linq.Expressions;
    using Button = Melrorix.StartUp.Models.Button;

    public class KeywordViewModel : BaseViewModel, ISingleInstance,
        IHandle<SmallAccountRefreshMessage>,
        IHandle<AdTypeChangedMessage>
    {
        /// <summary>
        /// Each Button model is built in the constructor; its Visibility is set by the message
        /// handlers.
        /// </summary>
        public Button BtnPopulize { get; set; }
        public Button BtnKeywordSearch { get; set; }
        public Button BtnSearchTermsReport { get; set; }
        public Button BtnTraceUrl { get; set; }
        public Button BtnResolveUrl { get; set; }
        public Button BtnSync { get; set; }
        public Button BtnAdvancedFilter { get; set; }
        public Button BtnMoreKeywordGroup { get; set; }
        public Button BtnMoreRecommend { get; set; }
        public ControlModel BtnDownIncrement { get; set; } = new ControlModel();
        public ControlModel IncrementStatusBar { get; set; } = new ControlModel();



        IEventAggregator _eventAggregator;
        IDbSettingBusiness dbSettingBusiness;
        /// <summary>
        /// These three are resolved from the IoC container on each BtnDownIncrementClick rather
        /// than in the constructor.
        /// </summary>
        GroupViewModel groupViewModel;
        ListViewModel planViewModel;
        IdeaViewModel ideaViewModel;
        IncrementStatusViewModel incrementStatusViewModel;
        /// <summary>
        /// Read once at construction; every increment query and update in this class uses this key.
        /// </summary>
        DBKey dbkey;
        public KeywordViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            BtnPopulize = new Button("BtnPopulize");
            BtnKeywordSearch = new Button("BtnKeywordSearch");
            BtnSearchTermsReport = new Button("BtnSearchTermsReport");
            BtnTraceUrl = new Button("BtnTraceUrl");
            BtnResolveUrl = new Button("BtnResolveUrl");
            BtnSync = new Button("BtnSync");
            BtnAdvancedFilter = new Button("BtnAdvancedFilter");
            BtnMoreKeywordGroup = new Button("BtnMoreKeywordGroup", "关键词分组");
            BtnMoreRecommend = new Button("BtnMoreRecommend", "关键词推荐");
            // Must come before SetIncrementBarShow, which queries by this key.
            dbkey = BAccount.GetDBKey();      
            _eventAggregator.Subscribe(this);
            // Resolved before SetIncrementBarShow below, which calls it and would fail on a null
            // field.
            dbSettingBusiness = Caliburn.Micro.IoC.Get<IDbSettingBusiness>();
            incrementStatusViewModel = Caliburn.Micro.IoC.Get<IncrementStatusViewModel>();
            this.SetIncrementBarShow();
        }
        string reportSummaryToolTip;
        public string ReportSummaryToolTip
        {
            get
            {
                return reportSummaryToolTip;
            }
            set
            {
                reportSummaryToolTip = value;
                this.NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // Order matters: this sets BtnMoreRecommend visible on PC, then the small-account
            // check may collapse it. Example: a PC account without the recommend feature ends
            // collapsed; in the other order it would stay visible.
            Handle(new AdTypeChangedMessage());
            Handle(new SmallAccountRefreshMessage());

            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
            // Re-evaluated on each attach as well as in the constructor.
            this.SetIncrementBarShow();
        }

        //关键词查重
        public void BtnKeywordSearch_Click()
        {
            Windows.SearchRepeatKeyword frm = new Windows.SearchRepeatKeyword();
            // Nothing happens unless the dialog returns OK.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (MyApplication.C_SearchPromotion.IfRepeatKeyword())
                {
                    // Builds an argument object that is never stored or passed on, reloads the
                    // list with the new duplicate-search settings, then returns without switching
                    // the search combo, which already shows the duplicate search.
                    new RENNOTIA.Model.Common.MyCommonArgs() { Num = 24 };
                    MyApplication.Loading(false);
                    return;
                }
                // Reached only when IfRepeatKeyword is false; it switches the search combo to the
                // duplicate-keyword search.
                MyApplication.C_SearchPromotion.SetCommboBoxSelected(SearchConType.FindRepeatKeyword);
            }
        }

        public void BtnSearchTermsReport_Click()
        {
            var frm = new Melrorix.Windows.MyControl.SearchTermsReport.GenerateSearchTermReport();
            frm.ShowDialog();
        }

        public void BtnTraceUrl_Click()
        {
            // Shares the menu handler's checks; that handler never reads its arguments, so nulls
            // are fine.
            rbMenu_TabTraceUrlEvent(null, null);
        }

        public void BtnResolveUrl_Click()
        {
            UrlResolveDialog frmUrlTrace = new UrlResolveDialog();
            // Clears the loading indicator only when the dialog returns OK.
            if (frmUrlTrace.ShowDialog() == DialogResult.OK) 
                MyApplication.Loading(false);
        }

        public void BtnAdvancedFilter_Click()
        {
            var frm = new Melrorix.Windows.MyControl.Filter.FilterTemplateForm();
            // The template is applied only on OK; the form is disposed on either result.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                MyApplication.SetFilterTemplate(frm.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
            }
            frm.Dispose();
        }

        public void BtnMoreKeywordGroup_Click()
        {
            var frm = new Melrorix.Windows.KeywordGroup();
            frm.ShowDialog();
        }

        public void BtnMoreRecommend_Click()
        {
            MyApplication.C_KeyWord.KeywordRecommend();
        }

        public void BtReportSummary_Click()
        {
            // ShowReport is given the keyword report authority.
            ReportSummary.Instance.ShowReport(ReportAuthority.KEYWORD);
            // 更新报表的日期
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
        }



        public void TbCpc_MouseEnter(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void TbCpc_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void TbCpc_PreviewKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        public void TbCpc_MouseLeave(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        public void rbMenu_TabTraceUrlEvent(object sender, EventArgs e)
        {
            // Warns and stops when no keyword is selected.
            if (MyApplication.C_KeyWord.SelectedUuids.Count == 0)
            {
                MyMessageDialog msgBox = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择要追踪的关键词", DialogType.WARNING, MessageBoxButtons.OK);
                msgBox.ShowDialog();
                return;
            }
            // Warns and stops when UrlTrace is false; the message says not every selected keyword
            // may be deleted.
            if (!MyApplication.C_KeyWord.UrlTrace)
            {
                MyMessageDialog msgBox = new MyMessageDialog(AppErrors.System_Title_Pompt, "关键词状态不能全部为删除", DialogType.WARNING, MessageBoxButtons.OK);
                msgBox.ShowDialog();
                return;
            }
            // Passes the selected ids as strings with the grid's current sort, and refreshes the
            // grid once the dialog closes.
            var frm = new UrlTraceDialog(MyApplication.C_KeyWord.SelectedUuids.ConvertAll(id => id.ToString()), MyApplication.C_KeyWord.SqlSorts);
            frm.ShowDialog();
            MyApplication.C_KeyWord.RefreshGridAndUI();
        }
        public void Handle(SmallAccountRefreshMessage message)
        {

            // Only PC changes visibility here; for other ad types the button keeps the Collapsed
            // value set by the ad-type handler.
            if (BAccount.CurrentAdType == MelrorixAdTypes.PC)
            {
                var isv = BAccount.IsSmallAccountOrFullAccount("key_recommend_sample");
                BtnMoreRecommend.Visibility = isv ? Visibility.Visible : Visibility.Collapsed;
            }

        }
        public void Handle(AdTypeChangedMessage message)
        {
            // Six buttons share one value; keyword search, search-terms report and trace URL are
            // not touched and keep their visibility.
            Visibility vis = BAccount.CurrentAdType == MelrorixAdTypes.PC ? Visibility.Visible : Visibility.Collapsed;
            BtnSync.Visibility = vis;
            BtnPopulize.Visibility = vis;
            BtnResolveUrl.Visibility = vis;
            BtnAdvancedFilter.Visibility = vis;
            BtnMoreKeywordGroup.Visibility = vis;
            BtnMoreRecommend.Visibility = vis;            
        }


        #region 增量状态栏按键事件
        //下载增量方案
        public void BtnDownIncrementClick()
        {
            // Resolved again on each click; the order below collapses this bar, clears the merged
            // flag, collapses the sibling bars, then reloads the keyword list.
            planViewModel = Caliburn.Micro.IoC.Get<ListViewModel>();
            groupViewModel = Caliburn.Micro.IoC.Get<GroupViewModel>();
            ideaViewModel = Caliburn.Micro.IoC.Get<IdeaViewModel>();
            this.IncrementStatusBar.Visibility = Visibility.Collapsed;
            dbSettingBusiness.UpdateIsMerged(dbkey);
            planViewModel.CollapsedIncrement();
            groupViewModel.CollapsedIncrement();
            ideaViewModel.CollapsedIncrement();
            MyApplication.C_KeyWord.Loading();
        }
        //收起增量状态栏
        public void CollapsedIncrement()
        {
            this.IncrementStatusBar.Visibility = Visibility.Collapsed;
        }

        //显示增量状态栏
        public void VisibilityIncrement()
        {
            this.IncrementStatusBar.Visibility = Visibility.Visible;
        }
        private void SetIncrementBarShow()
        {
            // An empty result hides the bar.
            if (!dbSettingBusiness.SelectIsMerged(dbkey).Any())
            {
                this.IncrementStatusBar.Visibility = Visibility.Collapsed;
                return;
            }
            // Only the first flag counts: [true, false] shows the bar and [false, true] hides it.
            if (!dbSettingBusiness.SelectIsMerged(dbkey).First())
            {
                this.IncrementStatusBar.Visibility = Visibility.Collapsed;
                return;
            }
            this.IncrementStatusBar.Visibility = Visibility.Visible;
        }
        #endregion

        public void BtOnlineModifyClicked()
        {
            // The three toolbar actions below are forwarded to the IncrementStatusViewModel
            // resolved in the constructor.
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
    }
}
