/*
 * Runs a two-step "add" dialog for a list component. Step 1 shows an effect selector, which is
 * created lazily through IoC. The selector's events turn the loading overlay on and off, store the
 * chosen effect, advance the dialog or close it. Leaving step 1 closes this dialog and opens
 * ListComponentAdds2 with the stored selection.
 */
namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add
{
	using Caliburn.Micro;
	using Melrorix.StartUp.Core.Models.Args;
	using Melrorix.StartUp.Interfaces;
	using Melrorix.StartUp.Views.Editor;
	using System.Windows;
	using Button = Melrorix.StartUp.Models.Button;

	public class AddViewModel :BaseViewModel, ISingleInstance
	{
		/// <summary>
		/// Stays null until EffectSelectViewModel is first read.
		/// </summary>
		private EffectSelectViewModel _effectSelectViewModel;

		private int _currentStep;

		/// <summary>
		/// Holds the selector's last reported choice and is passed unchanged to ListComponentAdds2.
		/// It is still null if GoNext runs before any selection callback.
		/// </summary>
		private SelecteEffectArg _selecteEffectArg;

		public int CurrentStep
		{
			get
			{
				return _currentStep;
			}
			set
			{
				_currentStep = value;
				NotifyOfPropertyChange( () => CurrentStep );
			}
		}

		public EffectSelectViewModel EffectSelectViewModel
		{
			get
			{
				// Because of the null check, the four event handlers are attached only once for
				// each instance of this view model.
				if( _effectSelectViewModel == null )
				{
					_effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
					_effectSelectViewModel.ShowLoading += ShowLoading;
					_effectSelectViewModel.SelecteEffectCallback += SelecteEffectCallback;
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
				if( _inputViewModel == null )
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
				NotifyOfPropertyChange( () => LoadingVisibility );
			}
		}

		public Button BtnNext { get; set; }

		private Screen _stepViewModel;

		/// <summary>
		/// 步骤的View Model
		/// </summary>
		public Screen StepViewModel
		{
			get { return _stepViewModel; }
			set
			{
				_stepViewModel = value;
				NotifyOfPropertyChange( () => StepViewModel );
			}
		}

		protected override void OnViewAttached( object view, object context )
		{
			base.OnViewAttached( view, context );
			// Each time a view attaches, the dialog resets to step 1 and the selector shows only
			// its group option.
			this.CurrentStep = 1;
			this.StepViewModel = EffectSelectViewModel;
			EffectSelectViewModel.RbmIsAccount.Visibility = Visibility.Collapsed;
			EffectSelectViewModel.RbmIsPlan.Visibility = Visibility.Collapsed;
			EffectSelectViewModel.RbmIsGroup.Visibility = Visibility.Visible;
		}

		/// <summary>
		/// 关闭按钮点击
		/// </summary>
		public void BtnCloseClick()
		{
			TryClose();
		}

		public void ShowLoading( bool show )
		{
			// Maps the selector's boolean to Visible or Collapsed.
			if( show )
			{
				this.LoadingVisibility = System.Windows.Visibility.Visible;
			}
			else
			{
				this.LoadingVisibility = System.Windows.Visibility.Collapsed;
			}
		}

		public void GoPre()
		{
			// Only step 2 can go back; on step 1 nothing happens.
			if( this.CurrentStep == 2 )
			{
				this.StepViewModel = EffectSelectViewModel;
				this.CurrentStep = 1;
			}
		}

		public void GoNext()
		{
			if( this.CurrentStep == 1 )
			{
				//在这里显示那个Form
				TryClose();
				// A new window gets the stored selection and ShowDialog blocks until it closes. An
				// existing instance is only shown again, without the current selection.
				if( ListComponentAdds2.Instance == null )
				{
					new ListComponentAdds2( _selecteEffectArg ).ShowDialog();
				}
				else
				{
					ListComponentAdds2.Instance.Show();
				}
			}
			else if( this.CurrentStep == 2 )
			{
				// Step 2 closes the dialog with a true result.
				this.TryClose(true);
			}
		}

		/// <summary>
		/// 当选择推广计划/推广组之后，进一步选择第二级
		/// </summary>
		/// <param name="arg">选择的结果</param>
		private void SelecteEffectCallback( SelecteEffectArg arg )
		{
			_selecteEffectArg = arg;
		}
	}

	/// <summary>
	/// Resolved lazily through IoC and adds no members of its own.
	/// </summary>
	public class InputViewModel : BaseViewModel, ISingleInstance
	{
		public InputViewModel()
		{
		}
	}
}
