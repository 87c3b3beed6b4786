/*
 * Runs a two-step add dialog: step 1 shows an effect-selection view model and step 2 shows an
 * input view model. CurrentStep and StepViewModel record which step the bound view shows. Both
 * child view models come from the IoC container on first access. The effect selector's events feed
 * back into this dialog's loading indicator, forward navigation and close, and its effect
 * selection is passed on to the input step. Attaching the view resets to step 1 and initializes
 * both children, and GoNext on step 2 closes the dialog with a true result.
 */
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using Melrorix.Windows;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Base;
using Caliburn.Micro;
using System.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.StartUp.Views.Editor;

namespace Melrorix.StartUp.Views.PicSet
{
    public class AddViewModel : BaseViewModel, ISingleInstance
    {
        private EffectSelectViewModel _effectSelectViewModel;
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                // Events are subscribed only when the instance is first created, so repeated reads
                // never attach duplicate handlers. Reading InputViewModel here also creates the
                // input step, so it exists to receive the selected effect.
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.ShowLoading += ShowLoading;
                    _effectSelectViewModel.SelecteEffectCallback += InputViewModel.SelecteEffectCallback;
                    _effectSelectViewModel.GoNext += GoNext;
                    _effectSelectViewModel.Cancel += BtnCloseClick;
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

		#region ui property
		
		/// <summary>
		/// Starts hidden and changes only through ShowLoading, which the effect selector raises.
		/// </summary>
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

        public Button BtnNext { get; set; }
       
        /// <summary>
        /// This class sets the step only to 1 or 2, and GoPre and GoNext act only on those two
        /// values.
        /// </summary>
        private int _currentStep;
        public int CurrentStep
        {
            get { return _currentStep; }
            set { _currentStep = value;
            NotifyOfPropertyChange(() => CurrentStep);
            }
        }

        private Screen _stepViewModel;
        public Screen StepViewModel
        {
            get { return _stepViewModel; }
            set { _stepViewModel = value;
            NotifyOfPropertyChange(() => StepViewModel);
            }
        }
        
        #endregion
		
        public AddViewModel() 
        { 
        }
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Every attach restarts at step 1, even if the dialog was left on step 2. The selector
            // is initialized for MaterialType.图文集 at level 二级分类设置, which replaces any Init a
            // caller made before showing the dialog.
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;
            EffectSelectViewModel.Init(MaterialType.图文集, MaterialStyleGrpLevel.二级分类设置, null);
            InputViewModel.Init();
        }

        public void BtnCloseClick()
        {
            // Closes without a dialog result, unlike the finish path in GoNext.
            this.TryClose();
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

        public void GoPre()
        {
            // Only step 2 can go back. On step 1 the call does nothing.
            if (CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
        }

        public void GoNext()
        {
            // From step 1 it swaps in the input step. From step 2 it closes with result true,
            // which the ShowDialog caller receives as accepted. Any other value does nothing.
            if (CurrentStep == 1)
            {
                StepViewModel = InputViewModel;
                CurrentStep = 2;
            }
            else if (CurrentStep == 2)
            {
                this.TryClose(true);
            }
        }
    }
}
