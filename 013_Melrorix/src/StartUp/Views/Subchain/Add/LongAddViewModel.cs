/*
 * Runs a two-step wizard for adding a long-type item. Step 1 shows an effect selector and step 2 a
 * long input screen, and StepViewModel holds whichever is current so the view can display it. Both
 * step screens are resolved lazily from the Caliburn IoC container and wired back here. The
 * selector's loading, next and cancel callbacks call this class, and its effect-selection callback
 * goes straight to the input step. Navigation does nothing until OnViewAttached sets step 1.
 */
using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Subchain.Add 
{
     public class LongAddViewModel : BaseViewModel, ISingleInstance
     {
          private EffectSelectViewModel _effectSelectViewModel;

          private LongInputViewModel _longInputViewModel;

          /// <summary>
          /// 0 means the view is not attached yet, and GoNext and GoPre ignore it.
          /// </summary>
          private int _currentStep = 0;
          public int CurrentStep
          {
               get { return _currentStep; }
               set { _currentStep = value; NotifyOfPropertyChange(() => CurrentStep); }
          }

          public EffectSelectViewModel EffectSelectViewModel
          {
               get
               {
                    // The screen is created and wired only on first access, so its handlers are
                    // attached once per instance of this wizard.
                    if (_effectSelectViewModel == null)
                    {
                         this._effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                         this._effectSelectViewModel.ShowLoading += ShowLoading;
                         // Reading InputViewModel here also creates the input step, so the chosen
                         // effect reaches the same instance that step 2 later shows.
                         this._effectSelectViewModel.SelecteEffectCallback += InputViewModel.SelecteEffectCallback;
                         _effectSelectViewModel.GoNext += GoNext;
                         _effectSelectViewModel.Cancel += BtnCloseClick;
                    }
                    return _effectSelectViewModel;
               }
          }

          public LongInputViewModel InputViewModel
          {
               get
               {
                    if (_longInputViewModel == null)
                    {
                         _longInputViewModel = IoC.Get<LongInputViewModel>();
                         _longInputViewModel.Owner = this;
                    }
                    return _longInputViewModel;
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

          public bool IsGroup
          {
               get;
               set;
          } = true;

          public LongAddViewModel()
          {
            
          }

          protected override void OnViewAttached(object view, object context)
          {
               base.OnViewAttached(view, context);
               // The selector becomes current before either step is initialised, and every attach
               // resets to step 1.
               CurrentStep = 1;
               StepViewModel = EffectSelectViewModel;
               EffectSelectViewModel.Init(MelrorixEnum.MaterialType.Long, MelrorixEnum.MaterialStyleGrpLevel.icon, null);
               // IsGroup defaults to true and is read only here, so it must be set before the view
               // attaches.
               InputViewModel.Init(IsGroup);
          }

          public Button BtnNext
          {
               get;
               set;
          }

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

          public void BtnCloseClick()
          {
               // A null dialog result marks cancellation, unlike the true result from finishing
               // step 2.
               TryClose(null);
          }

          public void ShowLoading(bool show)
          {
               if (show)
                    LoadingVisibility = Visibility.Visible;
               else
                    LoadingVisibility = Visibility.Collapsed;
          }

          public void GoPre()
          {
               if (_currentStep == 2)
               {
                    // The input step instance and its state are kept, and only the displayed
                    // screen changes.
                    StepViewModel = EffectSelectViewModel;
                    CurrentStep = 1;
               }
          }

          public void GoNext()
          {
               // Trace: attach gives step 1, the first GoNext shows input as step 2, and the
               // second closes with true.
               if (_currentStep == 1)
               {
                    StepViewModel = InputViewModel;
                    CurrentStep = 2;
               }
               else if (_currentStep == 2)
               {
                    TryClose(true);
               }
          }
     }
}
