/*
 * Caliburn.Micro screen for the input-style tab: it refreshes the report-date tooltip each time a
 * view attaches, and once the view has loaded it subscribes to the event aggregator and clears the
 * loading indicator.
 */
namespace Melrorix.StartUp.Views.InputStyle
{
    using Caliburn.Micro;
    using Melrorix.StartUp.Interfaces;
    using Melrorix.StartUp.Models;
    using System;
    using Melrorix.Windows;

    public class InputStyleViewModel : Screen, ISingleInstance
    {
        IEventAggregator _eventAggregator;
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
        public InputStyleViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Read on every attach rather than once in the constructor, so a re-attached view
            // shows the current report date.
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Subscribes only after the view has loaded.
            _eventAggregator.Subscribe(this);
            MyApplication.Loading(false);
        }
    }
}
