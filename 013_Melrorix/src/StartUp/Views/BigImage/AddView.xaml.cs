/*
 * Runs a two-step wizard for adding a big-image material. Step 1 shows the effect selector, step 2
 * shows the input form, and StepViewModel holds whichever screen is current. Both child view
 * models come from the IoC container on first access and are then cached. The selector's events
 * are wired back to this class and to the input form, so its choices and navigation requests flow
 * back here. GoNext and GoPre move between the steps, and going forward from step 2 closes the
 * dialog with a true result.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using System.Windows;

namespace Melrorix.StartUp.Views.BigImage
{
    /// <summary>
    /// AddView.xaml 的交互逻辑
    /// </summary>
    public class AddViewModel : BaseViewModel, ISingleInstance
    {
        private EffectSelectViewModel _effectSelectViewModel;
        public EffectSelectViewModel EffectSelectViewModel
        {
            // Handlers are attached only when the instance is first created, so each one is
            // subscribed once per wizard. Reading InputViewModel here also creates the input form,
            // so the chosen effect is forwarded to it from the start.
            get
            {
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.ShowLoading += ShowLoading;
                    _effectSelectViewModel.SelecteEffectCallback += InputViewModel.SelecteEffectCallback;
                    _effectSelectViewModel.GoNext += this.GoNext;
                    _effectSelectViewModel.Cancel += this.BtnCloseClick;
                }
                return _effectSelectViewModel;
            }
        }

        private InputViewModel _inputViewModel;
        public InputViewModel InputViewModel
        {
            get
            {
                if (_inputViewModel == null)
                {
                    _inputViewModel = IoC.Get<InputViewModel>();
                    _inputViewModel.Owner = this;
                }
                return _inputViewModel;
            }
        }

        private Visibility _loadingVisibility = Visibility.Collapsed;
        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                _loadingVisibility = value;
                NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }

        private int _currentStep;
        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                NotifyOfPropertyChange(() => CurrentStep);
            }
        }

        public Button BtnNext { get; set; }

        private Screen _stepViewModel;
        public Screen StepViewModel
        {
            get { return _stepViewModel; }
            set
            {
                _stepViewModel = value;
                NotifyOfPropertyChange(() => StepViewModel);
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Each attach resets the wizard to step 1. The selector is then initialised for
            // big-image materials with no group level and a null third argument, before the input
            // form is initialised.
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;
            EffectSelectViewModel.Init(RENNOTIA.Model.MelrorixEnum.MaterialType.BigImage, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.No, null);
            InputViewModel.Init();
        }

        public void BtnCloseClick()
        {
            TryClose();
        }

        public void ShowLoading(bool show)
        {
            if (show)
            {
                LoadingVisibility = Visibility.Visible;
            }
            else
            {
                LoadingVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only step 2 can go back; at step 1 this does nothing.
        /// </summary>
        public void GoPre()
        {
            if (CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
        }

        /// <summary>
        /// Step 1 advances to the input form and step 2 ends the wizard with a true dialog result.
        /// Any other step value does nothing.
        /// </summary>
        public void GoNext()
        {
            if (CurrentStep == 1)
            {
                StepViewModel = InputViewModel;
                CurrentStep = 2;
            }
            else if (CurrentStep == 2)
            {
                TryClose(true);
            }
        }
    }
}
