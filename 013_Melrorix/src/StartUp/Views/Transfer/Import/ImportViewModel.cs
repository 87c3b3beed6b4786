/*
 * Hosts a two-step import wizard. Step one is a SelectImportViewModel and step two an
 * ImportResultViewModel; each is resolved through IoC on first access and gets Owner pointed back
 * here. InitModel shows step one. GoNext either starts the import and switches to step two, or
 * closes the window with a true result when step two is already showing. CurrentStep decides both
 * the step header's colours and images and what the close button does.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Models;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System.Windows;
using Button = Melrorix.StartUp.Models.Button;
using Melrorix.StartUp.Core.Transfer.Import;
using Melrorix.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Transfer.Import
{
    public class ImportViewModel : BaseViewModel
    {
        #region 字段
        private string _opType;
        SelectImportViewModel _selectImportViewModel;
            /// <summary>
            /// Created on first access and kept; Owner is set only at that moment.
            /// </summary>
            public SelectImportViewModel SelectImportViewModel 
            {
                get
                {
                    if (_selectImportViewModel == null)
                    {
                        _selectImportViewModel = IoC.Get<SelectImportViewModel>();
                        _selectImportViewModel.Owner = this;
                    }
                    return _selectImportViewModel;
                }
            }

        ImportResultViewModel _importResultViewModel;
            public ImportResultViewModel ImportResultViewModel
            {
                get
                {
                    if (_importResultViewModel == null)
                    {
                        _importResultViewModel = IoC.Get<ImportResultViewModel>();
                        _importResultViewModel.Owner = this;
                    }
                    return _importResultViewModel;
                }
            }

        string _title;
        public string Title { get { return _title; } set { _title = value; NotifyOfPropertyChange(() => Title); } }

        /// <summary>
        /// These initial values match the SelectImport case of SetStepColorAndImg; no code in this
        /// class changes Step1Color.
        /// </summary>
        string _step1Color="#e0f0fd";
        public string Step1Color { get { return _step1Color; } set { _step1Color = value; NotifyOfPropertyChange(() => Step1Color); } }

        string _step2Color="#ededed";
        public string Step2Color { get { return _step2Color; } set { _step2Color = value; NotifyOfPropertyChange(() => Step2Color); } }

        string _step1ImgSource="/Resources/1.png";
        public string Step1ImgSource { get { return _step1ImgSource; } set { _step1ImgSource = value; NotifyOfPropertyChange(() => Step1ImgSource); } }

        string _step2ImgSource="/Resources/2_white.png";
        public string Step2ImgSource { get { return _step2ImgSource; } set { _step2ImgSource = value; NotifyOfPropertyChange(() => Step2ImgSource); } }

        /// <summary>
        /// A plain field with no change notification, set when the view attaches and in GoNext.
        /// </summary>
        public MelrorixEnum.ImportStep CurrentStep;

        public Button BtnNext { get; set; }
        Visibility _loadingVisibility;
        /// <summary>
        /// ImportResultViewModel toggles this while it exports the result file.
        /// </summary>
        public Visibility LoadingVisibility { get { return _loadingVisibility; } set { _loadingVisibility = value; NotifyOfPropertyChange(() => LoadingVisibility); } }

        /// <summary>
        /// The screen shown in the step area, swapped between the two child view models.
        /// </summary>
        Screen _importStepViewModel;
        public Screen ImportStepViewModel { get { return _importStepViewModel; } 
                                            set 
                                            { 
                                                _importStepViewModel = value; 
                                                NotifyOfPropertyChange(() => ImportStepViewModel); 
                                            }
        }

        #endregion

        #region 构造
        public ImportViewModel()
            : base()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Each time a view attaches, the wizard goes back to step one.
            CurrentStep = MelrorixEnum.ImportStep.SelectImport;
            SetStepColorAndImg(CurrentStep);
            LoadingVisibility = Visibility.Collapsed;
        }

        #endregion

        #region 事件
        public void BtnCloseClick()
        {
            // During step two, closing goes through the result view model's cancel logic, which
            // asks for confirmation while an import may still be running and closes the window
            // itself.
            if (CurrentStep == MelrorixEnum.ImportStep.ImportResult)
            {
                ImportResultViewModel.BtnCancelClick();
            }
            else
            {
                TryClose();
            }
        }
        #endregion

        #region 函数

        public void InitModel(string opType)
        {
            _opType = opType;
            ImportStepViewModel = SelectImportViewModel;
            SelectImportViewModel.InitModel(_opType);
        }

        /// <summary>
        /// 导入 或 关闭并返回信息
        /// </summary>
        public void GoNext(ImportMaterialModel model)
        {
            if (CurrentStep == MelrorixEnum.ImportStep.SelectImport)
            {
                // An empty TbImportText keeps the wizard on step one; the model argument is not
                // checked here.
                if (string.IsNullOrEmpty(SelectImportViewModel.TbImportText))
                {
                    return;
                }
                // The import starts before the view switches; Import only starts the worker and
                // returns.
                ImportResultViewModel.Import(model);
                ImportStepViewModel = ImportResultViewModel;
                CurrentStep = MelrorixEnum.ImportStep.ImportResult;
                SetStepColorAndImg(CurrentStep);
            }
            else if (CurrentStep == MelrorixEnum.ImportStep.ImportResult)
            {
                // Closing with true gives the caller a true dialog result.
                TryClose(true);
            }
        }

        private void SetStepColorAndImg(MelrorixEnum.ImportStep step)
        {
            switch (step)
            {
                case MelrorixEnum.ImportStep.SelectImport:
                    Step1ImgSource = "/Resources/1.png";
                    Step2Color = "#ededed";
                    Step2ImgSource = "/Resources/2_white.png";
                    break;
                case MelrorixEnum.ImportStep.ImportResult:
                    // Step one keeps its colour and shows a checkmark, while step two takes the
                    // highlight colour.
                    Step1ImgSource = "/Resources/checkmark.png";
                    Step2Color = "#e0f0fd";
                    Step2ImgSource = "/Resources/2.png";
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
