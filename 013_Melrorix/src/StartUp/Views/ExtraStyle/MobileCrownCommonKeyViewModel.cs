/*
 * Shows the advanced-filter button only while the current account ad type is Search, and checks
 * again on each AdTypeChangedMessage from the event aggregator. When the view is attached, it also
 * loads the report-summary date tooltip.
 */
using System.Windows;
using Caliburn.Micro;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using RENNOTIA.Bll;
using static RENNOTIA.Common.Setting;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    public class MobileCrownCommonKeyViewModel : BaseViewModel, Melrorix.StartUp.Interfaces.ISingleInstance,
        IHandle<AdTypeChangedMessage>
    {
        private IEventAggregator _eventAggregator;
        private string reportSummaryToolTip;

        public Button BtnAdvancedFilter { get; set; }

        public string ReportSummaryToolTip
        {
            get { return reportSummaryToolTip; }
            set
            {
                reportSummaryToolTip = value;
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        public MobileCrownCommonKeyViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            this.BtnAdvancedFilter = new Button("BtnAdvancedFilter", null);
            // Subscribing in the constructor lets Handle run on every later ad type change, even
            // before a view is attached.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();

            // A fresh message is enough because Handle reads BAccount.CurrentAdType and ignores
            // the message contents; this call sets the initial visibility.
            Handle(new AdTypeChangedMessage());
        }

        public void Handle(AdTypeChangedMessage message)
        {
            var isSearch = BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Search
                ? Visibility.Visible
                : Visibility.Collapsed;

            BtnAdvancedFilter.Visibility = isSearch;
        }
    }
}
