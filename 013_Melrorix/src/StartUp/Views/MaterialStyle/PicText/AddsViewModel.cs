/*
 * Runs a three-step wizard for adding picture text entries in bulk. Step 1 picks a Layer3 style
 * effect, step 2 collects row input, and step 3 shows the validation results and saves. Each
 * transition sets CurrentStep and StepViewModel together, so the step number and the shown step
 * view agree. The three child view models are resolved lazily from the container and wired back to
 * this one, either through Owner or through delegates, so the children's buttons drive GoPre,
 * GoNext and TryClose here. Attaching the view resets the wizard to step 1.
 */
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.PicText;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Windows;

using Melrorix.StartUp.Core.Models.Args;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.Framework;

namespace Melrorix.StartUp.Views.MaterialStyle.PicText
{
    public class AddsViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Step number, which is 1, 2 or 3 in the shown transitions. The setter notifies so that
        /// bound step indicators refresh.
        /// </summary>
        private int _currentStep = 1;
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

        private EffectSelectViewModel _effectSelectViewModel;
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                // The picker is built once, on the first read. The wiring below runs only then, so
                // later reads reuse the same callbacks.
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();

                    _effectSelectViewModel.SetAvailableLevels(new[] { MaterialStyleGrpLevel.Layer3 });

                    // Reading InputsViewModel here creates and wires that child if needed, and the
                    // delegate is bound to that instance. A chosen effect therefore reaches the
                    // inputs step directly.
                    _effectSelectViewModel.SelecteEffectCallback = new DelegateIntStringsDisplayHandler(InputsViewModel.SelecteEffectCallback);

                    // This is bound to the parameterless GoNext, which passes no models. Step 1
                    // needs none.
                    _effectSelectViewModel.GoNext = new DelegateDisplayHandler(GoNext);

                    _effectSelectViewModel.Cancel = new DelegateDisplayHandler(BtnCloseClick);

                    // Lets the effect picker show or hide this wizard's loading overlay while it
                    // works.
                    _effectSelectViewModel.ShowLoading = new DelegateBoolDisplayHandler(show =>
                    {
                        LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed;
                    });
                }
                return _effectSelectViewModel;
            }
        }

        private InputsViewModel inputsViewModel;
        public InputsViewModel InputsViewModel
        {
            get
            {
                if (inputsViewModel == null)
                {
                    inputsViewModel = IoC.Get<InputsViewModel>();

                    // Owner gives the child its route back to GoPre, GoNext and TryClose.
                    inputsViewModel.Owner = this;
                }
                return inputsViewModel;
            }
        }

        private ResultViewModel _resultViewModel;
        public ResultViewModel ResultViewModel
        {
            get
            {
                if (_resultViewModel == null)
                {
                    _resultViewModel = IoC.Get<ResultViewModel>();

                    _resultViewModel.Owner = this;
                }
                return _resultViewModel;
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

        /// <summary>
        /// 下一步
        /// </summary>
        public Button BtnNext { get; set; }

        private Screen _stepViewModel;

        /// <summary>
        /// 引导界面
        /// </summary>
        public Screen StepViewModel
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
        public AddsViewModel()
        {
        }
        protected override void OnViewAttached(Object view, Object context)
        {
            base.OnViewAttached(view, context);

            // Each attach restarts at step 1, re-initialises the effect picker for Layer3 pictures
            // and refills the input rows. Reopening the view therefore does not continue an
            // earlier session's step.
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;

            EffectSelectViewModel.Init(MaterialType.Picture, MaterialStyleGrpLevel.Layer3, null);
            InputsViewModel.Init();
        }

        #region method
        public void BtnCloseClick()
        {
            this.TryClose();
        }
        public void GoPre()
        {
            // Step 1 has no previous step, so calls made there do nothing.
            if (CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
            else if (CurrentStep == 3)
            {
                StepViewModel = InputsViewModel;
                CurrentStep = 2;
            }
        }

        public void GoNext()
        {
            GoNext(null);
        }
        public void GoNext(List<PicTextModel> models)
        {
            // At step 1 the models argument is ignored. At step 3 nothing happens, because saving
            // is handled by the result step itself.
            if (CurrentStep == 1)
            {
                StepViewModel = InputsViewModel;
                CurrentStep = 2;
            }
            else if (CurrentStep == 2)
            {
                // Import runs before the switch so the result view already holds this batch's
                // split and counts. A null or empty list yields zero counts.
                ResultViewModel.Import(models);

                StepViewModel = ResultViewModel;
                CurrentStep = 3;
            }
        }
        #endregion
    }
}
