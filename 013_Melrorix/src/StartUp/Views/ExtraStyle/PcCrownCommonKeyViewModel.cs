using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.ExtraStyle
{
    /// <summary>
    /// Shell-side model for the common keyword screen; it listens for ad type changes to show or
    /// hide the advanced filter button.
    /// </summary>
    public class PcCrownCommonKeyViewModel : BaseViewModel, Melrorix.StartUp.Interfaces.ISingleInstance, IHandle<Melrorix.StartUp.Messages.AdTypeChangedMessage>
    {

        #region 初始化

        private IEventAggregator _eventAggregator;

        public Melrorix.StartUp.Models.Button BtnAdvancedFilter { get; set; }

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

        public PcCrownCommonKeyViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            BtnAdvancedFilter = new Melrorix.StartUp.Models.Button("BtnAdvancedFilter");
            // Subscribing in the constructor means the aggregator holds this instance for as long
            // as it lives.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            ReportSummaryToolTip = Melrorix.StartUp.Models.ReportSummary.Instance.GetTabReportDate();

            // Runs the handler once with an empty message so the button matches the current ad
            // type when the view first appears; the message contents are never read.
            Handle(new Melrorix.StartUp.Messages.AdTypeChangedMessage());
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// Shows the advanced filter only for the standard ad type and collapses it for every other
        /// type.
        /// </summary>
        public void Handle(Melrorix.StartUp.Messages.AdTypeChangedMessage message)
        {
            // 明细推广
            var visOfMxtg = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.AdType_Standard ? Visibility.Visible : Visibility.Collapsed;
            this.BtnAdvancedFilter.Visibility = visOfMxtg;
        }

        #endregion
    }
}
