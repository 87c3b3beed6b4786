/*
 * Runs a three-step wizard for adding big-image material: effect selection, then inputs, then
 * results. Each step's view model is resolved from IoC the first time its property is read and is
 * wired back to this host through Owner or callbacks. StepViewModel holds the screen on display
 * and CurrentStep holds its number, and GoNext and GoPre always change the two together. Attaching
 * the view resets the wizard to step 1 and initializes the effect-selection and input steps.
 */
using RENNOTIA.Model;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using System.Collections.Generic;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.MaterialStyle.BigImage
{
    public class AddsViewModel : BaseViewModel, ISingleInstance
    {
        private EffectSelectViewModel _effectSelectViewModel;
        /// <summary>
        /// On first read, resolves the effect selector and wires it to this wizard. Reading it also
        /// creates InputsViewModel, because the selection callback is taken from that model. The
        /// chosen effect therefore goes straight to the inputs step.
        /// </summary>
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.SelecteEffectCallback = this.InputsViewModel.SelecteEffectCallback;
                    _effectSelectViewModel.GoNext = GoNext;
                    _effectSelectViewModel.Cancel = this.BtnCloseClick;
                    // Lets the selector show or hide this wizard's loading overlay.
                    _effectSelectViewModel.ShowLoading = (show) =>
                    {
                        LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed; ;
                    };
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
                    // Owner gives the inputs step a reference back to this wizard.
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
                    // Owner gives the result step a reference back to this wizard.
                    _resultViewModel.Owner = this;
                }
                return _resultViewModel;
            }
        }

        /// <summary>
        /// The loading overlay stays hidden until a step asks for it.
        /// </summary>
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

        private Screen _stepViewModel;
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

        /// <summary>
        /// This runs on every view attach, so a reused instance always restarts at step 1. The
        /// selector is reinitialized for big-image material at group level.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            this.CurrentStep = 1;
            this.StepViewModel = this.EffectSelectViewModel;
            EffectSelectViewModel.Init(MelrorixEnum.MaterialType.bigimage, MelrorixEnum.MaterialStyleGrpLevel.group);
            this.InputsViewModel.Init();
        }

        public void BtnCloseClick()
        {
            this.TryClose();
        }

        /// <summary>
        /// At step 1 there is no earlier step, so nothing happens. Going from step 3 to step 2
        /// leaves ResultViewModel holding its last import.
        /// </summary>
        public void GoPre()
        {
            if (this.CurrentStep == 2)
            {
                this.StepViewModel = this.EffectSelectViewModel;
                this.CurrentStep = 1;
            }
            else if (this.CurrentStep == 3)
            {
                this.StepViewModel = this.InputsViewModel;
                this.CurrentStep = 2;
            }
        }

        public void GoNext()
        {
            // Forwards null models. If this is called at step 2, ResultViewModel.Import receives
            // null.
            GoNext(null);
        }

        /// <summary>
        /// Only steps 1 and 2 advance; at step 3 the call does nothing. At step 2, the models are
        /// imported before the result screen is shown. For example, with CurrentStep 2 and three
        /// models, Import gets all three, ResultViewModel becomes the step, and CurrentStep becomes
        /// 3.
        /// </summary>
        public void GoNext(List<BigImageModel> models)
        {
            if (this.CurrentStep == 1)
            {
                this.StepViewModel = this.InputsViewModel;
                this.CurrentStep = 2;
            }
            else if (this.CurrentStep == 2)
            {
                ResultViewModel.Import(models);
                this.StepViewModel = ResultViewModel;
                this.CurrentStep = 3;
            }
        }
    }
}
