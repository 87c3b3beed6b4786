/*
 * Hosts the dialog for adding a common keyword, which shows only the effect-selection step. The
 * selector's callback caches the chosen effect argument. When GoNext runs at step 1, it closes
 * this dialog and opens the CommonKeyAdds2 form with that argument, or shows the form instance
 * that already exists. The selector toggles the loading overlay through ShowLoading.
 */
using RENNOTIA.Model;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Views.Editor;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.MaterialStyle;
using Melrorix.StartUp.Core.Utility;

namespace Melrorix.StartUp.Views.MaterialStyle.CommonKey.Add
{
    public class AddViewModel : BaseViewModel, ISingleInstance
    {
        private EffectSelectViewModel _effectSelectViewModel;
        /// <summary>
        /// On first read, resolves the selector, hides its account and plan options, and subscribes
        /// this dialog's handlers. This is done only once, under the null check, so each handler is
        /// added once per instance. CommonKeyViewModel.BtnAddClick calls Init again with the same
        /// arguments, so the first opening initializes the selector twice.
        /// </summary>
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.RbmIsAccount.Visibility = Visibility.Collapsed;
                    _effectSelectViewModel.RbmIsPlan.Visibility = Visibility.Collapsed;
                    _effectSelectViewModel.ShowLoading += ShowLoading;
                    _effectSelectViewModel.SelecteEffectCallback += SelecteEffectCallback;
                    _effectSelectViewModel.GoNext += GoNext;
                    _effectSelectViewModel.Cancel += this.BtnCloseClick;
                    _effectSelectViewModel.Init(RENNOTIA.Model.MelrorixEnum.MaterialType.word, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.account);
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
                }
                return _inputViewModel;
            }
        }

        private Visibility _loadingVisibility = Visibility.Collapsed;
        public Visibility LoadingVisibility
        {
            get
            {
                return _loadingVisibility;
            }
            set
            {
                _loadingVisibility = value;
                NotifyOfPropertyChange(() => LoadingVisibility);
            }
        }

        public Models.Button BtnNext { get; set; }


        /// <summary>
        /// Stays 0 until the view attaches. At 0, GoNext and GoPre do nothing.
        /// </summary>
        private int _currentStep;
        public int CurrentStep
        {
            get
            {
                return _currentStep;
            }
            set
            {
                _currentStep = value;
                NotifyOfPropertyChange(() => CurrentStep);
            }
        }

        private Caliburn.Micro.Screen _stepViewModel;
        public Caliburn.Micro.Screen StepViewModel
        {
            get
            {
                return _stepViewModel;
            }
            set
            {
                _stepViewModel = value;
                NotifyOfPropertyChange(() => StepViewModel);
            }
        }

        /// <summary>
        /// Starts at step 1 and sets the radio visibility again on every attach: account and plan
        /// stay hidden and group is shown.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;

            EffectSelectViewModel.RbmIsAccount.Visibility = Visibility.Collapsed;
            EffectSelectViewModel.RbmIsPlan.Visibility = Visibility.Collapsed;
            EffectSelectViewModel.RbmIsGroup.Visibility = Visibility.Visible;

        }

        public void BtnCloseClick()
        {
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

        /// <summary>
        /// Holds the last effect chosen in the selector. It stays null until the callback fires,
        /// and GoNext passes whatever it holds to the CommonKeyAdds2 constructor.
        /// </summary>
        private SelecteEffectArg _selecteEffectArg;
        public void GoPre()
        {
            if (this.CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
        }

        /// <summary>
        /// At step 1, the dialog closes before the form appears. A new form is opened modally with
        /// ShowDialog, which blocks until it closes. If a form instance already exists, it is shown
        /// again instead. BtnAddClick clears Instance before opening this dialog, so a fresh form
        /// is normally created.
        /// </summary>
        public void GoNext()
        {
            if (this.CurrentStep == 1)
            {
                this.TryClose();
                if (CommonKeyAdds2.Instance == null)
                {
                    new CommonKeyAdds2(_selecteEffectArg).ShowDialog();
                }
                else
                {
                    CommonKeyAdds2.Instance.Show();
                }
            }
            else if (CurrentStep == 2)
            {
                // Closes with a true dialog result.
                this.TryClose(true);
            }
        }

        private void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }
    }
}
