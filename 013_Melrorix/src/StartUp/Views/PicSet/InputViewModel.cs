/*
 * Holds the state of a view for entering a picture set. That state is the model being edited, the
 * error text shown to the user, whether the add button is enabled, and two screens hosted by the
 * view. Each property setter raises a change notification so bound controls refresh. The list view
 * model is fetched from the IoC container on first use, and the same instance is kept after that.
 * Owner is the add dialog, and this class hands it navigation and closing.
 */
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Controls;
using Caliburn.Micro;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.ModelService;
using System.Windows.Controls;
using Melrorix.StartUp.Core.EffectBind;
using StartUpModels = Melrorix.StartUp.Core.Models;

namespace Melrorix.StartUp.Views.PicSet
{
    public partial class InputViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Resolved from the container once, when the instance is built.
        /// </summary>
        private ILogService _log = IoC.Get<ILogService>();
        private ListViewModel _PicSetViewModel = null;
        public ListViewModel ListViewModel
        {
            get
            {
                // Lazy lookup: after the first call, later calls return the cached instance
                // without going back to the container.
                if (_PicSetViewModel == null)
                {
                    _PicSetViewModel = IoC.Get<ListViewModel>();
                }
                return _PicSetViewModel;
            }
        }

        /// <summary>
        /// Must be set before the navigation, close or add buttons are used, because those calls go
        /// through it without a null check.
        /// </summary>
        public AddViewModel Owner { get; set; }

        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        private StartUpModels.PicSetModel model;
        public StartUpModels.PicSetModel Model
        {
            get { return model; }
            set
            {
                model = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        /// <summary>
        /// Stored by SelecteEffectCallback and read by Add and GetEntity for its Binders, so an
        /// effect must be selected before adding. Otherwise the access throws, and Add catches that
        /// as an error message.
        /// </summary>
        private StartUpModels.Args.SelecteEffectArg _selecteEffectArg;

        private bool btnAddIsEnabled;
        public bool BtnAddIsEnabled
        {
            get { return btnAddIsEnabled; }
            set
            {
                btnAddIsEnabled = value;
                NotifyOfPropertyChange(() => BtnAddIsEnabled);
            }
        }

        private Screen _contentViewModel;
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        private Screen _styleBrowserViewModel;
        public Screen StyleBrowserViewModel
        {
            get { return _styleBrowserViewModel; }
            set
            {
                _styleBrowserViewModel = value;
                NotifyOfPropertyChange(() => StyleBrowserViewModel);
            }
        }
    }
}
