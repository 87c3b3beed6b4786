/*
 * Drives a keyword tab's advanced-filter button and report-date tooltip. Subscribing in the
 * constructor routes each AdTypeChangedMessage to Handle. OnViewAttached sets the tooltip and runs
 * Handle once so the button already matches the ad type when the view first shows.
 */
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using System;
using System.ComponentModel;
using System.Linq.Expressions;


namespace Melrorix.StartUp.Views.SuperCrown
{
    [DisplayName("关键词")]
    public class MobileSuperCrownKeyWordViewModel : BaseViewModel
        , Interfaces.ISingleInstance
        , Caliburn.Micro.IHandle<AdTypeChangedMessage>
    {
        Caliburn.Micro.IEventAggregator _eventAggregator;

        public MobileSuperCrownKeyWordViewModel(Caliburn.Micro.IEventAggregator eventAggregator)
        {

            _eventAggregator = eventAggregator;
            BtnAdvancedFilter = new Button(nameof(BtnAdvancedFilter));
            // Registers this instance as the receiver for the AdTypeChangedMessage declared
            // through IHandle.
            _eventAggregator.Subscribe(this);
        }

        public Button BtnAdvancedFilter { get; set; }
        private string reportSummaryToolTip;

        public string ReportSummaryToolTip
        {
            get
            {
                return reportSummaryToolTip;
            }
            set
            {
                reportSummaryToolTip = value;
                // Notification is raised on every assignment, whether or not the text changed.
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Filled from the shared ReportSummary instance each time a view attaches.
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
            Handle(new AdTypeChangedMessage());
        }

        /// <summary>
        /// Ignores the message and reads BAccount.CurrentAdType, which lets OnViewAttached pass an
        /// empty one. The button is visible only for MelrorixAdTypes.Melrorix; every other value
        /// collapses it.
        /// </summary>
        public void Handle(AdTypeChangedMessage message)
        {
            switch (BAccount.CurrentAdType)
            {
                case MelrorixAdTypes.Melrorix:
                    BtnAdvancedFilter.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    BtnAdvancedFilter.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }
    }
}
