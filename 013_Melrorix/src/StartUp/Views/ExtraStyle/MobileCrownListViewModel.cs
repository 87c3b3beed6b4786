/*
 * Gives the crown list panel an advanced filter button shown only for the Summary ad type, and a
 * tooltip holding the report date from ReportSummary. It subscribes to AdTypeChangedMessage on
 * construction. When the view attaches, it fills the tooltip and calls Handle once itself, so the
 * button's visibility is right before any message is published.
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
    public class MobileCrownListViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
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

        public MobileCrownListViewModel(IEventAggregator eventAggregator)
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
            // Ignores the message's fields and reads the shared BAccount.CurrentAdType, so any
            // AdTypeChangedMessage, even a new empty one, triggers a full recheck.
            var visibility = RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Summary ? Visibility.Visible : Visibility.Collapsed;
            BtnAdvancedFilter.Visibility = visibility;
        }
    }
}
