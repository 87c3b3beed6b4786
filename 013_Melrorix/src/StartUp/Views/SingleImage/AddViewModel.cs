/*
 * A two-step dialog for adding a single-image material: step 1 shows the effect selector and step
 * 2 shows the input form, and StepViewModel holds whichever screen is currently displayed.
 * CurrentStep (1 or 2) is the only state GoNext and GoPre check before they swap StepViewModel.
 * The effect selector drives the dialog through its events: ShowLoading toggles the loading
 * overlay, SelecteEffectCallback passes the chosen effect straight to the input step, GoNext
 * advances, and Cancel closes. Finishing step 2 closes the dialog with a true result.
 */
using System.Windows;
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.SingleImage
{
    public class AddViewModel : BaseViewModel, ISingleInstance
    {

        private Visibility _loadingVisibility = Visibility.Collapsed;

        /// <summary>
        /// Built on first read of the EffectSelectViewModel property, which also wires its events,
        /// so code should read the property rather than this field.
        /// </summary>
        private EffectSelectViewModel _effectSelectViewModel;
        private InputViewModel _inputViewModel;
        /// <summary>
        /// Holds 1 while the effect selector is shown and 2 while the input form is shown; GoNext
        /// and GoPre ignore any other value.
        /// </summary>
        private int _currentStep;

        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                this.NotifyOfPropertyChange(() => CurrentStep);
            }
        }
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                // Because of the null check, the handlers are attached once per instance, so
                // repeated reads never subscribe GoNext or ShowLoading twice.
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.ShowLoading += ShowLoading;
                    // Reading InputViewModel here creates the input step before it is ever
                    // displayed, so an effect chosen in step 1 reaches it directly.
                    _effectSelectViewModel.SelecteEffectCallback += InputViewModel.SelecteEffectCallback;
                    _effectSelectViewModel.GoNext += GoNext;
                    _effectSelectViewModel.Cancel += BtnCloseClick;

                }
                return _effectSelectViewModel;
            }
        }
        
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


        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                _loadingVisibility = value;
                this.NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }
        public Button BtnNext
        {
            get;
            set;
        }

        public Screen StepViewModel
        {
            get
            {
                return _stepViewModel;
            }
            set
            {
                _stepViewModel = value;
                this.NotifyOfPropertyChange(() => StepViewModel);
            }
        }


        Screen _stepViewModel;
        
        public AddViewModel()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // The step is reset on attach, so the dialog always opens at the effect selector; Init
            // also runs here even though DoAdd in the list view calls it before ShowDialog.
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;
            EffectSelectViewModel.Init(RENNOTIA.Model.MelrorixEnum.MaterialType.SingleImage, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Single);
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

        #region 导航操作
        public void GoPre()
        {
            if(CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
        }
        public void GoNext()
        {
            if (CurrentStep == 1)
            {
                StepViewModel = InputViewModel;
                CurrentStep = 2;
            }
            else if (CurrentStep == 2)
            {
                // Closes with a true result, whereas BtnCloseClick calls TryClose without one.
                TryClose(true);
            }
        }
        #endregion
    }
}
