/*
 * Hosts an effect-selection screen inside a closable dialog. The constructor gets an
 * EffectSelectViewModel from IoC, exposes it through EffectSelectModel, relabels its next button,
 * and points its next, cancel and loading hooks at this dialog. Init, SetAvailableLevels and
 * SelecteEffectCallback pass straight through to that inner model.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.Present;
using Melrorix.StartUp.Core.Utility;
using RENNOTIA.Model;
using RENNOTIA.BizConstants;
using System.Collections.Generic;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Editor
{
    public class EffectSelectorViewModel : BaseViewModel
    {
        EffectSelectViewModel effectSelectViewModel;

        public Screen EffectSelectModel { get; set; }

        Visibility loadingVisibility = Visibility.Collapsed;
        public Visibility LoadingVisibility
        {
            get { return loadingVisibility; }
            set
            {
                loadingVisibility = value;
                NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }

        /// <summary>
        /// The callback is stored on the inner model; this property only forwards get and set.
        /// </summary>
        public DelegateIntStringsDisplayHandler SelecteEffectCallback
        {
            get { return effectSelectViewModel.SelecteEffectCallback; }
            set { effectSelectViewModel.SelecteEffectCallback = value; }
        }

        public EffectSelectorViewModel()
        {
            effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
            effectSelectViewModel.BtnmNext.Content = "确定";
            // Confirming closes with a null result and cancelling closes with false, so a caller
            // can tell the two apart.
            effectSelectViewModel.GoNext = new DelegateDisplayHandler(GoNext);
            effectSelectViewModel.Cancel = new DelegateDisplayHandler(BtnCloseClick);
            // Lets the inner screen show or hide this dialog's loading indicator.
            effectSelectViewModel.ShowLoading = (bool show) =>
            {
                LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed;
            };

            EffectSelectModel = effectSelectViewModel;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

        }

        private void GoNext()
        {
            TryClose(null);
        }

        public void BtnCloseClick()
        {
            TryClose(false);
        }

        public void Init(MelrorixEnum.MaterialType materialType, MelrorixEnum.MaterialStyleGrpLevel level = MelrorixEnum.MaterialStyleGrpLevel.用户设置, IEnumerable<string> hasSelected = null)
        {
            // Arguments pass to the inner model unchanged; level defaults to 用户设置 and hasSelected
            // defaults to null.
            effectSelectViewModel.Init(materialType, level, hasSelected);
        }

        public void SetAvailableLevels(IEnumerable<MelrorixEnum.MaterialStyleGrpLevel> levels)
        {
            effectSelectViewModel.SetAvailableLevels(levels);
        }
    }
}
