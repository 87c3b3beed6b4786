/*
 * Hosts a three-step wizard for adding several short items. It moves from effect selection to a
 * multi-input screen and then to a result screen that receives a list of SubchainModel. Each step
 * screen is resolved lazily from the IoC container. The input and result screens get this wizard
 * as Owner, and the selector's callbacks are assigned here. StepViewModel tracks the shown screen
 * and CurrentStep its position, and GoNext and GoPre move between neighbouring steps.
 */
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using System.Windows;
using Caliburn.Micro;
using System.Collections.Generic;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Views.Subchain.Adds;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Subchain.Add
{
     public class ShortAddsViewModel : BaseViewModel, ISingleInstance
     {
          private EffectSelectViewModel _effectSelectViewModel;

          private ShortInputsViewModel shortInputsViewModel;

          private ShortSubchainResultViewModel _shortSubchainResultViewModel;
          public EffectSelectViewModel EffectSelectViewModel
          {
               get
               {
                    if (_effectSelectViewModel == null)
                    {
                         this._effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                         // Assigning with = replaces any handler already on these properties
                         // instead of adding one. Reading ShortInputsViewModel here also creates
                         // the input step.
                         this._effectSelectViewModel.SelecteEffectCallback = this.ShortInputsViewModel.SelecteEffectCallback;
                         _effectSelectViewModel.GoNext = GoNext;
                         _effectSelectViewModel.Cancel = BtnCloseClick;
                         // The loading flag is handled inline, so true shows the overlay and false
                         // collapses it.
                         _effectSelectViewModel.ShowLoading = show =>
                         {
                              LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed;
                         };
                    }
                    return _effectSelectViewModel;
               }
          }

          public ShortInputsViewModel ShortInputsViewModel
          {
               get
               {
                    if (shortInputsViewModel == null)
                    {
                         shortInputsViewModel = IoC.Get<ShortInputsViewModel>();
                         // Owner gives the input step a reference back to this wizard.
                         shortInputsViewModel.Owner = this;
                    }
                    return shortInputsViewModel;
               }
          }

          public ShortSubchainResultViewModel ShortSubchainResultViewModel
          {
               get
               {
                    if (_shortSubchainResultViewModel == null)
                    {
                         _shortSubchainResultViewModel = IoC.Get<ShortSubchainResultViewModel>();
                         // The result screen gets the same back reference.
                         _shortSubchainResultViewModel.Owner = this;
                    }
                    return _shortSubchainResultViewModel;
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

          public ShortAddsViewModel()
          {
          }

          /// <summary>
          /// Unlike the single-item wizards, this one starts at 1, and OnViewAttached sets 1 again
          /// on each attach.
          /// </summary>
          private int _currentStep = 1;

          public int CurrentStep
          {
               get { return _currentStep; } 
               set { _currentStep = value; NotifyOfPropertyChange(() => CurrentStep); }
          }

          protected override void OnViewAttached(object view, object context)
          {
               base.OnViewAttached(view, context);
               // Each attach resets to the selector and reinitialises the selector and the input
               // step. The result screen is filled only when step 3 is reached.
               CurrentStep = 1;
               StepViewModel = EffectSelectViewModel;
               EffectSelectViewModel.Init(MelrorixEnum.MaterialType.Short, MelrorixEnum.MaterialStyleGrpLevel.icon, null);
               ShortInputsViewModel.Init();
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
               // Closes with a null dialog result. No step in this wizard closes with true.
               TryClose(null);
          }

          public void GoPre()
          {
               // Going back from 3 to 2 or from 2 to 1 keeps each screen instance, so earlier
               // entries stay as they were.
               if (CurrentStep == 2)
               {
                    StepViewModel = EffectSelectViewModel;
                    CurrentStep = 1;
               }
               else if (CurrentStep == 3)
               {
                    StepViewModel = ShortInputsViewModel;
                    CurrentStep = 2;
               }
          }

          public void GoNext()
          {
               // This overload, which the selector calls, passes null as the list. At step 1 the
               // list is unused, but at step 2 this null would go to Import.
               GoNext(null);
          }

          /// <summary>
          /// Trace: step 1 shows inputs as step 2, step 2 imports the list into the result screen
          /// as step 3, and step 3 has no branch, so nothing happens.
          /// </summary>
          public void GoNext(List<SubchainModel> models)
          {
               if (CurrentStep == 1)
               {
                    StepViewModel = ShortInputsViewModel;
                    CurrentStep = 2;
               }
               else if (CurrentStep == 2)
               {
                    // The list is imported before the result screen is shown, so the screen has
                    // its data when it appears.
                    ShortSubchainResultViewModel.Import(models);
                    StepViewModel = ShortSubchainResultViewModel;
                    CurrentStep = 3;
               }
          }
     }
}
