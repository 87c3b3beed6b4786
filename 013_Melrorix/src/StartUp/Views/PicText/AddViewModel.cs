/*
 * Runs a two-step wizard for adding a 图文 item. Step one shows EffectSelectViewModel for choosing a
 * style, and step two shows InputViewModel for entering the content. Both child view models are
 * created lazily on first access and are wired to this class through events and the Owner
 * back-reference. CurrentStep and StepViewModel always change together in GoNext and GoPre, so the
 * number of the step and the screen shown stay in agreement. Finishing step two closes the window
 * with a true result.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.PicText
{
    public class AddViewModel : BaseViewModel, ISingleInstance
    {
        private EffectSelectViewModel _effectSelectViewModel;
        /// <summary>
        /// 样式选择
        /// </summary>
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                // Created and wired only once per instance, so each handler below is subscribed a
                // single time however often the property is read.
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    // Limits the selector to the single level 设置特征, which is the same level that
                    // OnViewAttached passes to Init.
                    _effectSelectViewModel.SetAvailableLevels(new MelrorixEnum.MaterialStyleGrpLevel[] { 
                        MelrorixEnum.MaterialStyleGrpLevel.设置特征 });
                    _effectSelectViewModel.ShowLoading += ShowLoading;
                    // Reading InputViewModel here also creates the input step. The style chosen in
                    // step one then goes straight into that object, where Add reads its Binders.
                    _effectSelectViewModel.SelecteEffectCallback += InputViewModel.SelecteEffectCallback;
                    // Step one's own Next and Cancel drive the wizard, so the style screen needs
                    // no reference back to this class.
                    _effectSelectViewModel.GoNext += GoNext;
                    _effectSelectViewModel.Cancel += BtnCloseClick;
                }
                return _effectSelectViewModel;
            }
        }

        private InputViewModel _inputViewModel;
        /// <summary>
        /// 录入
        /// </summary>
        public InputViewModel InputViewModel
        {
            get
            {
                if (_inputViewModel == null)
                {
                    _inputViewModel = IoC.Get<InputViewModel>();
                    // The back-reference lets the input step go back a step, cancel, or close the
                    // whole wizard through this object.
                    _inputViewModel.Owner = this;
                }
                return _inputViewModel;
            }
        }

        Visibility _loadingVisibility = Visibility.Collapsed;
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
        public Button BtnNext
        {
            get;
            set;
        }

        /// <summary>
        /// 1 is style selection and 2 is content input. It stays 0 until the view is attached.
        /// </summary>
        int _currentStep = 0;
        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                NotifyOfPropertyChange(() => CurrentStep);
            }
        }

        /// <summary>
        /// The screen the view hosts for the current step.
        /// </summary>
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
        public AddViewModel()
        {
       
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Each attach restarts at step one, and InputViewModel.Init gives the input step a new
            // empty model. Reopening the window therefore never shows earlier input.
            CurrentStep = 1;
            StepViewModel = EffectSelectViewModel;
            EffectSelectViewModel.Init(MelrorixEnum.MaterialType.图文, MelrorixEnum.MaterialStyleGrpLevel.设置特征, null);
            InputViewModel.Init();
        }

        public void BtnCloseClick()
        {
            TryClose();
        }

        /// <summary>
        /// Collapsed rather than Hidden, so the loading overlay takes no layout space while it is
        /// off.
        /// </summary>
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
        /// 返回上一步
        /// </summary>
        public void GoPre()
        {
            // Only step two has a previous step. Any other value leaves the wizard unchanged.
            if (CurrentStep == 2)
            {
                StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
        }
        /// <summary>
        /// 下一步
        /// </summary>
        public void GoNext()
        {
            // Step 1 moves to the input screen and step 2 closes with a true result. Any other
            // value does nothing.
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
