/*
 * Backs the idea panel with an advanced filter button and a tooltip holding the report date from
 * ReportSummary. The button's visibility follows the current ad type. It subscribes to
 * AdTypeChangedMessage through the event aggregator. When its view attaches, it fills the tooltip
 * and runs Handle once, so the button starts in the right state before any message arrives.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using Melrorix.StartUp.Messages;
using Button = Melrorix.StartUp.Models.Button;
using ReportSummary = Melrorix.StartUp.Models.ReportSummary;
using Melrorix.StartUp.Interfaces;


namespace Melrorix.StartUp.Views.ExtraStyle
{
    public class ExtraIdeaViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
    {
        private IEventAggregator _eventAggregator;

        public Button BtnAdvancedFilter { get; set; }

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

        public ExtraIdeaViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            //内容面板上的高级筛选按钮
            BtnAdvancedFilter = new Button("BtnAdvancedFilter");

            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();

            Handle(new AdTypeChangedMessage());
        }

        public void Handle(AdTypeChangedMessage message)
        {
            // The message's content is unused; visibility comes from the shared
            // BAccount.CurrentAdType, Visible only for Summary and Collapsed for every other type.
            var visibility = RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Summary ? Visibility.Visible : Visibility.Collapsed;
            BtnAdvancedFilter.Visibility = visibility;

        }
    }
}
