/*
 * Lets the list view show its advanced filter button only while the current account ad type is
 * MelrorixSearch, and updates this when it receives AdTypeChangedMessage through the event
 * aggregator. When a view attaches, it sets the report tooltip and applies the current ad type at
 * once. The add action sets up an add dialog for special text material and opens it.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add;
using System;
using RENNOTIA.Model;
using System.Windows;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    public class ListComponentViewModel : BaseViewModel, Interfaces.ISingleInstance, IHandle<AdTypeChangedMessage>
    {
        IEventAggregator _eventAggregator;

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
        /// <summary>
        /// 高级筛选按钮
        /// </summary>
        public Button BtnAdvancedFilter { get; set; }

        public ListComponentViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            BtnAdvancedFilter = new Button("BtnAdvancedFilter");
            // Subscribes in the constructor, so ad type messages are handled from the time the
            // view model is created.
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
            // The handler reads the ad type from BAccount and ignores the message, so an empty
            // message applies the current state when the view attaches.
            Handle(new AdTypeChangedMessage());
        }

        public void BtnAddClick()
        {
            AddViewModel vm = IoC.Get<AddViewModel>();
            vm.EffectSelectViewModel.Init(RENNOTIA.Model.MelrorixEnum.MaterialType.TextOnSpecial, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Special, null);
            // The static ListComponentAdds2.Instance is cleared before the dialog opens.
            ListComponentAdds2.Instance = null;
            IoC.Get<IWindowManager>().ShowDialog(vm);
        }

        public void Handle(AdTypeChangedMessage message)
        {
            // Any ad type other than MelrorixSearch collapses the button.
            Visibility visibility = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.MelrorixSearch ? Visibility.Visible : Visibility.Collapsed;
            BtnAdvancedFilter.Visibility = visibility;
        }
    }
}
