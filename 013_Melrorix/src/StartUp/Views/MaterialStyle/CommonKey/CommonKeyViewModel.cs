/*
 * View model for the common-keyword page. It listens for AdTypeChangedMessage and shows the
 * advanced-filter button only when the current ad type is Combined. On attach, it sets the report
 * tooltip and syncs the button. BtnAddClick opens the add dialog.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.MaterialStyle.CommonKey.Add;
using System;
using System.Windows;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey
{
    public class CommonKeyViewModel : BaseViewModel, ISingleInstance, IHandle<AdTypeChangedMessage>
    {
        private IEventAggregator _eventAggregator;

        public Models.Button BtnAdvancedFilter { get; set; }

        public CommonKeyViewModel(IEventAggregator eventAggregator)
        {
            this._eventAggregator = eventAggregator;

            this.BtnAdvancedFilter = new Models.Button("BtnAdvancedFilter");

            // Subscribes in the constructor, so ad-type changes reach Handle even before the view
            // attaches.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            this.ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
            // Calls the handler directly with an empty message so the button matches the current
            // ad type on attach. Handle never reads the message.
            Handle(new AdTypeChangedMessage());
        }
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
                NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        /// <summary>
        /// Clearing CommonKeyAdds2.Instance makes AddViewModel.GoNext create a new form instead of
        /// showing the old one again. ShowDialog blocks until the add dialog closes.
        /// </summary>
        public void BtnAddClick()
        {
            AddViewModel vm = IoC.Get<AddViewModel>();
            vm.EffectSelectViewModel.Init(RENNOTIA.Model.MelrorixEnum.MaterialType.word, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.account);

            CommonKeyAdds2.Instance = null;
            IoC.Get<IWindowManager>().ShowDialog(vm);
        }

        /// <summary>
        /// Reads only BAccount.CurrentAdType: Combined makes the filter button visible, and any
        /// other type collapses it.
        /// </summary>
        public void Handle(AdTypeChangedMessage message)
        {
            var visibility = BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.Combined ? Visibility.Visible : Visibility.Collapsed;
            this.BtnAdvancedFilter.Visibility = visibility;
        }
    }
}
