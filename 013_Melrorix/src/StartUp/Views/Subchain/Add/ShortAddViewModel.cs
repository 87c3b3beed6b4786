/*
 * Drives a two-step wizard for adding a short-type item. Step 1 picks an effect and step 2
 * collects input on a ShortInputViewModel, with StepViewModel exposing the active screen. The two
 * step screens come lazily from the IoC container. The selector reports loading, next and cancel
 * back to this class and sends its chosen effect directly to the input screen. CurrentStep stays
 * 0, so navigation is inert, until the view attaches.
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
     public class ShortAddViewModel : BaseViewModel, ISingleInstance
     {
          private EffectSelectViewModel _effectSelectViewModel;

          private ShortInputViewModel _shortInputViewModel;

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
                    // Built once and then reused, so its callbacks are never subscribed twice by
                    // this wizard.
                    if (_effectSelectViewModel == null)
                    {
                         this._effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                         this._effectSelectViewModel.ShowLoading += ShowLoading;
                         // This getter call creates the input step if needed, tying the selector
                         // to the instance that step 2 displays.
                         this._effectSelectViewModel.SelecteEffectCallback += ShortChainViewModel.SelecteEffectCallback;
                         _effectSelectViewModel.GoNext += GoNext;
                         _effectSelectViewModel.Cancel += BtnCloseClick;
                    }
                    return _effectSelectViewModel;
               }
          }

          public ShortInputViewModel ShortChainViewModel
          {
               get
               {
                    if (_shortInputViewModel == null)
                    {
                         _shortInputViewModel = IoC.Get<ShortInputViewModel>();
                         // Gives the input step a reference back to this wizard.
                         _shortInputViewModel.Owner = this;
                    }
                    return _shortInputViewModel;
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

          public ShortAddViewModel()
          {
          }

          protected override void OnViewAttached(object view, object context)
          {
               base.OnViewAttached(view, context);
               CurrentStep = 1;
               StepViewModel = EffectSelectViewModel;
               // Initialises the selector for short materials at icon level, and each attach
               // restarts at step 1.
               EffectSelectViewModel.Init(MelrorixEnum.MaterialType.Short, MelrorixEnum.MaterialStyleGrpLevel.icon, null);
               // IsGroup is passed only at attach time, so later changes reach the input step only
               // on the next attach.
               ShortChainViewModel.Init(IsGroup);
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

          public void BtnCloseClick()
          {
               // Closing with null signals cancel, while completing step 2 closes with true.
               TryClose(null);
          }

          public void ShowLoading(bool show)
          {
               // Maps the selector's loading flag onto the overlay visibility, for example true
               // shows it and false collapses it.
               if (show)
                    LoadingVisibility = Visibility.Visible;
               else
                    LoadingVisibility = Visibility.Collapsed;
          }

          public void GoPre()
          {
               if (_currentStep == 2)
               {
                    StepViewModel = EffectSelectViewModel;
                    CurrentStep = 1;
               }
          }

          public void GoNext()
          {
               // Step 1 moves to input, step 2 closes with true, and any other value is ignored.
               if (_currentStep == 1)
               {
                    StepViewModel = ShortChainViewModel;
                    CurrentStep = 2;
               }
               else if (_currentStep == 2)
               {
                    TryClose(true);
               }
          }
     }
}
