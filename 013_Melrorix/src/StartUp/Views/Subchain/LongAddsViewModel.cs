/*
 * Runs a three-step wizard for adding long subchains: step 1 selects effects, step 2 takes the
 * inputs, and step 3 shows the checked results. CurrentStep and StepViewModel always change
 * together, so the number and the displayed child view model stay in step. The child view models
 * are resolved from the IoC container on first use, cached, and handed callbacks or an Owner
 * back-reference. The effect selector advances the wizard through GoNext, and step 2 passes its
 * parsed models on to the result view model's Import.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

namespace Melrorix.StartUp.Views.Subchain
{
    public class LongAddsViewModel : BaseViewModel
    {
        private EffectSelectViewModel _effectSelectViewModel;
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                if (this._effectSelectViewModel == null)
                {
                    this._effectSelectViewModel = Caliburn.Micro.IoC.Get<EffectSelectViewModel>();
                    // Reading LongInputsViewModel here also creates and caches that view model, so
                    // the effect selector's choice flows straight into the input step.
                    this._effectSelectViewModel.SelecteEffectCallback = new DelegateIntStringsDisplayHandler(this.LongInputsViewModel.SelecteEffectCallback);
                    this._effectSelectViewModel.GoNext = new DelegateDisplayHandler(GoNext);
                    this._effectSelectViewModel.Cancel = new DelegateDisplayHandler(BtnCloseClick);
                    // The selector drives the shared loading overlay: true maps to Visible and
                    // false maps to Collapsed.
                    this._effectSelectViewModel.ShowLoading = new DelegateBoolDisplayHandler((show) => { this.LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed; });
                }
                return this._effectSelectViewModel;
            }
        }

        /// <summary>
        /// Holds the wizard position: 1 for effect selection, 2 for inputs and 3 for results.
        /// GoNext and GoPre only react to these values.
        /// </summary>
        private int currentStep;
        public int CurrentStep
        {
            get
            {
                return this.currentStep;
            }
            set
            {
                this.currentStep = value;
                base.NotifyOfPropertyChange(() => this.CurrentStep);
            }
        }

        private Screen _stepViewModel;
        public Screen StepViewModel
        {
            get
            {
                return this._stepViewModel;
            }
            set
            {
                this._stepViewModel = value;
                base.NotifyOfPropertyChange(() => this.StepViewModel);
            }
        }

        private LongInputsViewModel longInputsViewModel;
        public LongInputsViewModel LongInputsViewModel
        {
            get
            {
                if (longInputsViewModel == null)
                {
                    longInputsViewModel = Caliburn.Micro.IoC.Get<LongInputsViewModel>();
                    // The instance is created once and reused, so input state survives moving back
                    // and forth between steps.
                    longInputsViewModel.Owner = this;
                }
                return longInputsViewModel;
            }
        }

        private LongSubchainResultViewModel longSubchainResultViewModel;
        public LongSubchainResultViewModel LongSubchainResultViewModel
        {
            get
            {
                if (longSubchainResultViewModel == null)
                {
                    longSubchainResultViewModel = Caliburn.Micro.IoC.Get<LongSubchainResultViewModel>();
                    // Set once at creation so the result view can call GoPre and TryClose on this
                    // wizard.
                    longSubchainResultViewModel.Owner = this;
                }
                return longSubchainResultViewModel;
            }
        }

        private Visibility _loadingVisibility = Visibility.Collapsed;
        public Visibility LoadingVisibility
        {
            get
            {
                return this._loadingVisibility;
            }
            set
            {
                this._loadingVisibility = value;
                base.NotifyOfPropertyChange(() => this.LoadingVisibility);
            }
        }

        public Button BtnNext { get; set; }

        #region 重写

        /// <summary>
        /// Each time the view attaches, the wizard restarts at step 1 and the effect selector is
        /// re-initialised for 长子链 at group level.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;

            EffectSelectViewModel.Init(MaterialType.长子链, MaterialStyleGrpLevel.组, null);


            // The cached input view model would otherwise keep the text from an earlier run.
            this.LongInputsViewModel.InputsText = "";
        }
        #endregion

        #region 事件

        public void BtnCloseClick()
        {
            this.TryClose(false);
        }

        public void GoNext()
        {
            // This is the overload wired to the effect selector's GoNext delegate. At step 1 the
            // model list is never read.
            GoNext(null);
        }

        /// <summary>
        /// Moves forward one step. Step 1 goes to 2, step 2 goes to 3, and step 3 or any other
        /// value does nothing.
        /// </summary>
        public void GoNext(List<SubchainModel> models)
        {
            if (CurrentStep == 1)
            {
                StepViewModel = this.LongInputsViewModel;

                CurrentStep = 2;
            }
            else if (CurrentStep == 2)
            {
                // Import runs before the view switch, so step 3 appears with its lists and header
                // counts already filled.
                this.LongSubchainResultViewModel.Import(models);
                StepViewModel = this.LongSubchainResultViewModel;
                CurrentStep = 3;
            }
        }

        /// <summary>
        /// Mirrors GoNext: 3 goes back to 2 and 2 goes back to 1, while step 1 stays put. The
        /// cached child view models keep their state.
        /// </summary>
        public void GoPre()
        {
            if (CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;

                CurrentStep = 1;
            }
            else if (CurrentStep == 3)
            {
                StepViewModel = this.LongInputsViewModel;

                CurrentStep = 2;
            }
        }
        #endregion
    }
}
