/*
 * Runs the upload wizard as one host screen whose UploadStepViewModel shows one child step at a
 * time, tracked by CurrentStep. The host opens at S2_选择计划, where SelectPlanViewModel collects the
 * plans and options. GoNext feeds these to CheckViewModel.DoCheck and moves to S3_显示检查结果. A second
 * GoNext packs the check results into UploadInfoEventArgs and closes with true so the opener can
 * read them. A host opened with CurrentStep already at S4_显示上传结果 and Transfer set shows
 * UploadResultViewModel instead. Child screens are created lazily from IoC with this host as
 * Owner, and SetStepColorAndImg keeps the step header in line with CurrentStep.
 */
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.StartUp.Views.Transfer.Upload;
using Melrorix.Windows.MyClass.TransferLogic.Implements;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Transfer.Upload
{
    public class UploadViewModel : BaseViewModel
    {
        /// <summary>
        /// Read once when this view model is built. It is passed to SelectPlanViewModel.Init each
        /// time the view attaches at the plan step.
        /// </summary>
        private DBKey dbbkey = BAccount.GetDBKey();
        private SelectPlanViewModel _selectPlanViewModel;
        private CheckViewModel _checkViewModel;
        private UploadResultViewModel _uploadResultViewModel;
        private ErrorInfoViewModel _errorInfoViewModel;

        /// <summary>
        /// A caller may set this before the view attaches. OnViewAttached handles only S2 and S4,
        /// so attaching at S3 shows no step.
        /// </summary>
        public RENNOTIA.Model.MelrorixEnum.UploadStep CurrentStep = RENNOTIA.Model.MelrorixEnum.UploadStep.S2_选择计划;

        public UploadInfoEventArgs UploadInfoEventArgs { get; set; }
        /// <summary>
        /// Used only at S4, where it is handed to the result step.
        /// </summary>
        public UploadTransferImpl Transfer { get; set; }

        /// <summary>
        /// Each child is resolved from IoC on first use and then kept, so the same instance is
        /// shown whenever the wizard moves back and forth between steps.
        /// </summary>
        public SelectPlanViewModel SelectPlanViewModel
        {
            get
            {
                if (_selectPlanViewModel == null)
                {
                    _selectPlanViewModel = IoC.Get<SelectPlanViewModel>();
                    _selectPlanViewModel.Owner = this;
                }
                return _selectPlanViewModel;
            }
        }
        public CheckViewModel CheckViewModel
        {
            get
            {
                if (_checkViewModel == null)
                {
                    _checkViewModel = IoC.Get<CheckViewModel>();
                    _checkViewModel.Owner = this;
                }
                return _checkViewModel;
            }
        }
        public UploadResultViewModel UploadResultViewModel
        {
            get
            {
                if (_uploadResultViewModel == null)
                {
                    _uploadResultViewModel = IoC.Get<UploadResultViewModel>();
                    _uploadResultViewModel.Owner = this;
                }
                return _uploadResultViewModel;
            }
        }
        public ErrorInfoViewModel ErrorInfoViewModel
        {
            get
            {
                if (_errorInfoViewModel == null)
                {
                    _errorInfoViewModel = IoC.Get<ErrorInfoViewModel>();
                    _errorInfoViewModel.Owner = this;
                }
                return _errorInfoViewModel;
            }
        }

        #region Step

        /// <summary>
        /// These initial values match the S2 header set by SetStepColorAndImg. Step1Color is never
        /// changed there, so it keeps this value.
        /// </summary>
        private string _step1Color = "#e0f0fd";
        private string _step2Color = "#ededed";
        private string _step3Color = "#ededed";
        private string _step1ImgSource = "/Resources/1.png";
        private string _step2ImgSource = "/Resources/2_white.png";
        private string _step3ImgSource = "/Resources/3_white.png";

        public string Step1Color
        {
            get { return _step1Color; }
            set
            {
                _step1Color = value;
                NotifyOfPropertyChange(() => Step1Color);
            }
        }
        public string Step2Color
        {
            get { return _step2Color; }
            set
            {
                _step2Color = value;
                NotifyOfPropertyChange(() => Step2Color);
            }
        }
        public string Step3Color
        {
            get { return _step3Color; }
            set
            {
                _step3Color = value;
                NotifyOfPropertyChange(() => Step3Color);
            }
        }
        public string Step1ImgSource
        {
            get { return _step1ImgSource; }
            set
            {
                _step1ImgSource = value;
                NotifyOfPropertyChange(() => Step1ImgSource);
            }
        }
        public string Step2ImgSource
        {
            get { return _step2ImgSource; }
            set
            {
                _step2ImgSource = value;
                NotifyOfPropertyChange(() => Step2ImgSource);
            }
        }
        public string Step3ImgSource
        {
            get { return _step3ImgSource; }
            set
            {
                _step3ImgSource = value;
                NotifyOfPropertyChange(() => Step3ImgSource);
            }
        }

        #endregion

        /// <summary>
        /// The screen the view displays. It can show the error screen while CurrentStep stays
        /// unchanged.
        /// </summary>
        private Screen _uploadStepViewModel;

        public Screen UploadStepViewModel
        {
            get
            {
                return _uploadStepViewModel;
            }
            set
            {
                _uploadStepViewModel = value;
                NotifyOfPropertyChange(() => UploadStepViewModel);
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            if (CurrentStep == MelrorixEnum.UploadStep.S2_选择计划)
            {
                SelectPlanViewModel.Init(dbbkey);
                UploadStepViewModel = SelectPlanViewModel;
                SetStepColorAndImg(CurrentStep);
            }
            else if (CurrentStep == MelrorixEnum.UploadStep.S4_显示上传结果)
            {
                UploadResultViewModel.Transfer = Transfer;
                UploadStepViewModel = UploadResultViewModel;
                SetStepColorAndImg(CurrentStep);
            }
        }

        /// <summary>
        /// Returns true only from the result step. Closing at an earlier step returns null, unlike
        /// the true that GoNext uses to hand back UploadInfoEventArgs.
        /// </summary>
        public void BtnCloseClick()
        {
            if (CurrentStep == MelrorixEnum.UploadStep.S4_显示上传结果)
            {
                TryClose(true);
            }
            else
            {
                TryClose(null);
            }
        }

        /// <summary>
        /// CurrentStep stays as it was, so GoBack can return to that step's screen.
        /// </summary>
        public void ShowErrorInfoView()
        {
            UploadStepViewModel = ErrorInfoViewModel;
        }

        public void GoNext()
        {
            if (CurrentStep == MelrorixEnum.UploadStep.S2_选择计划)
            {
                // Passes the selected plan ids and the two upload options to the check step, which
                // runs the check before it is shown.
                CheckViewModel.DoCheck(SelectPlanViewModel.PlanUUids,
                    SelectPlanViewModel.IfUploadInputStyle,
                    SelectPlanViewModel.IfUploadMaterialStyleTypes);
                UploadStepViewModel = CheckViewModel;
                CurrentStep = MelrorixEnum.UploadStep.S3_显示检查结果;
                SetStepColorAndImg(CurrentStep);
            }
            else if (CurrentStep == MelrorixEnum.UploadStep.S3_显示检查结果)
            {
                // The plan ids come from the check step's planAllUUids, not from the selection
                // step. The failed groups and the per-type counts are copied into new lists and
                // new UploadInfoModel objects.
                UploadInfoEventArgs = new UploadInfoEventArgs
                {
                    User = BUser.CurrentUser,
                    AdType = BAccount.CurrentAdType,
                    PlanUUids = CheckViewModel.planAllUUids,
                    UploadMaterialStyleTypes = SelectPlanViewModel.IfUploadMaterialStyleTypes,
                    FailedGroupUUids = CheckViewModel.NotInGroupUUIDs.ToList(),
                    Results = CheckViewModel.UploadInfos.ToList().Select(m =>
                       {
                           return new UploadInfoModel
                           {
                               CpcType = m.CpcType,
                               PassedCount = m.PassedCount,
                               FailedCount = m.FailedCount
                           };
                       }).ToList()
                };
                // The opener reads UploadInfoEventArgs after this true result.
                TryClose(true);
            }
        }
        public void GoPre()
        {
            // Only S3 can step back. The plan step is shown again without calling Init.
            if (CurrentStep == MelrorixEnum.UploadStep.S3_显示检查结果)
            {
                UploadStepViewModel = SelectPlanViewModel;
                CurrentStep = MelrorixEnum.UploadStep.S2_选择计划;
                SetStepColorAndImg(CurrentStep);
            }
        }
        /// <summary>
        /// Returns from the error screen to the screen for the current step. At S2 nothing changes.
        /// </summary>
        public void GoBack()
        {
            if (CurrentStep == MelrorixEnum.UploadStep.S3_显示检查结果)
            {
                UploadStepViewModel = CheckViewModel;
            }
            else if (CurrentStep == MelrorixEnum.UploadStep.S4_显示上传结果)
            {
                UploadStepViewModel = UploadResultViewModel;
            }
        }

        /// <summary>
        /// Each step marks the steps before it with checkmark.png and highlights the reached steps
        /// with #e0f0fd. Later steps stay #ededed with white images. Any other step value leaves
        /// the header unchanged.
        /// </summary>
        public void SetStepColorAndImg(MelrorixEnum.UploadStep step)
        {
            switch (step)
            {
                case MelrorixEnum.UploadStep.S2_选择计划:
                    {
                        Step1ImgSource = "/Resources/1.png";
                        Step2Color = "#ededed";
                        Step2ImgSource = "/Resources/2_white.png";
                        Step3Color = "#ededed";
                        Step3ImgSource = "/Resources/3_white.png";
                    }
                    break;
                case MelrorixEnum.UploadStep.S3_显示检查结果:
                    {
                        Step1ImgSource = "/Resources/checkmark.png";
                        Step2Color = "#e0f0fd";
                        Step2ImgSource = "/Resources/2.png";
                        Step3Color = "#ededed";
                        Step3ImgSource = "/Resources/3_white.png";
                    }
                    break;
                case MelrorixEnum.UploadStep.S4_显示上传结果:
                    {
                        Step1ImgSource = "/Resources/checkmark.png";
                        Step2Color = "#e0f0fd";
                        Step2ImgSource = "/Resources/checkmark.png";
                        Step3Color = "#e0f0fd";
                        Step3ImgSource = "/Resources/3.png";
                    }
                    break;
            }
        }

        private delegate void CancelBackgroupWork();
    }
}
