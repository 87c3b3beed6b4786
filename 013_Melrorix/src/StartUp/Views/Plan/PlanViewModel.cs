/*
 * Drives the plan tab. It shows the advanced-filter button only when the current ad type is P,
 * keeps the report-summary tooltip current, and opens a filter template dialog. The constructor
 * subscribes to the event aggregator, so each published AdTypeChangedMessage reaches Handle. When
 * the view attaches, the tooltip is refreshed and Handle is called directly, so the button matches
 * the current ad type before any message arrives.
 */
using Caliburn.Micro;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System;
using System.Windows;
using Button = Melrorix.StartUp.Models.Button;

namespace Melrorix.StartUp.Views.Plan
{
    public class PlanViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
    {      
        public Button BtnAdvancedFilter { get; set; }

        IEventAggregator _eventAggregator;        
        public PlanViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            BtnAdvancedFilter = new Button("BtnAdvancedFilter");
            // Registers this instance so that publications of AdTypeChangedMessage call Handle
            // below.
            _eventAggregator.Subscribe(this);            
        }

        protected override void OnViewAttached(object view, object context) {
            base.OnViewAttached(view, context);
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
            // Handle ignores its argument and reads BAccount.CurrentAdType, so an empty message is
            // enough to sync the button's visibility.
            Handle(new AdTypeChangedMessage());
        }
        private string reportSummaryToolTip;
		public string ReportSummaryToolTip {
			get { return reportSummaryToolTip; }
			set { reportSummaryToolTip = value; NotifyOfPropertyChange(() => ReportSummaryToolTip); }
        }

        public void rbMenu_AdvancedFilterEvent()
        {
            using (FilterTemplateForm filterForm = new FilterTemplateForm())
            {
                // Only OK applies the chosen template and refreshes the filter UI; the using block
                // disposes the form whatever the result.
                if (filterForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    MyApplication.SetFilterTemplate(filterForm.ApplyFilterTemplate);
                    MyApplication.RefreshAdvancedFilterUi();
                }
            }
        }

        public void BtReportSummary_Click()
        {
            ReportSummary.Instance.ShowReport(MelrorixEnum.ReportAuthority.MyPlan);
            // The tooltip is read again after the report is shown, so it reflects the report date
            // the call leaves behind.
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
        }

        public void Handle(AdTypeChangedMessage message) {
            // Any ad type other than P collapses the button.
            var visibility = BAccount.CurrentAdType == MelrorixAdTypes.P ? Visibility.Visible : Visibility.Collapsed;
            this.BtnAdvancedFilter.Visibility = visibility;
        }
    }
}
