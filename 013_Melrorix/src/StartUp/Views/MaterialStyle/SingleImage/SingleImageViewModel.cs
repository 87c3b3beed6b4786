/*
 * Runs a three-step wizard for adding single-image records, plus a separate preview of one record.
 * AddsViewModel owns the step index and swaps StepViewModel between the effect picker, the input
 * grid and the result list, giving each child a back-reference or delegates so their buttons can
 * move it. InputsViewModel turns filled grid rows into new entities using the effect choice it
 * received by callback. ResultViewModel splits those rows into additions and failures against a
 * per-target bind limit, then copies images locally and inserts the additions. PreviewViewModel
 * loads records by id and shows the first.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Melrorix.StartUp.Views.MaterialStyle.SingleImage
{

    /// <summary>
    /// Steps run 1 (effect), 2 (inputs), 3 (results); GoNext and GoPre move one step and ignore
    /// calls at the ends.
    /// </summary>
    public class AddsViewModel : BaseViewModel, ISingleInstance
    {

        #region 所需

        private Visibility _loadingVisibility = Visibility.Collapsed;
        private EffectSelectViewModel _effectSelectViewModel;
        private InputsViewModel inputsViewModel;
        private ResultViewModel _resultViewModel;
        private Screen _stepViewModel;
        public int CurrentStep
        {
            get { return _currentStep; }
            set
            {
                _currentStep = value;
                this.NotifyOfPropertyChange(() => this.CurrentStep);
            }
        }
        private int _currentStep = 1;
        /// <summary>
        /// Created on first read, and the wiring reads InputsViewModel, so reading this property
        /// also creates the input step, which then receives the chosen effect through
        /// SelecteEffectCallback.
        /// </summary>
        public EffectSelectViewModel EffectSelectViewModel
        {
            get
            {
                if (_effectSelectViewModel == null)
                {
                    _effectSelectViewModel = IoC.Get<EffectSelectViewModel>();
                    _effectSelectViewModel.SelecteEffectCallback = new DelegateIntStringsDisplayHandler(this.InputsViewModel.SelecteEffectCallback);
                    _effectSelectViewModel.GoNext = new DelegateDisplayHandler(this.GoNext);
                    _effectSelectViewModel.Cancel = new DelegateDisplayHandler(this.BtnCloseClick);
                    // Lets the effect picker toggle the loading overlay that covers the whole
                    // wizard.
                    _effectSelectViewModel.ShowLoading = new DelegateBoolDisplayHandler((show) =>
                    {
                        LoadingVisibility = show ? Visibility.Visible : Visibility.Collapsed;
                    });
                }
                return _effectSelectViewModel;
            }
        }

        public InputsViewModel InputsViewModel
        {
            get
            {
                if (inputsViewModel == null)
                {
                    inputsViewModel = IoC.Get<InputsViewModel>();
                    // The back-reference lets the child's buttons call GoPre, GoNext and TryClose
                    // on the wizard.
                    inputsViewModel.Owner = this;
                }
                return inputsViewModel;
            }
        }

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

        public Visibility LoadingVisibility
        {
            get { return _loadingVisibility; }
            set
            {
                _loadingVisibility = value;
                this.NotifyOfPropertyChange(() => this.LoadingVisibility);
            }
        }

        public Melrorix.StartUp.Models.Button BtnNext { get; set; }
        public Screen StepViewModel
        {
            get { return _stepViewModel; }
            set
            {
                _stepViewModel = value;
                this.NotifyOfPropertyChange(() => this.StepViewModel);
            }
        }


        #endregion

        public AddsViewModel()
        {

        }

        /// <summary>
        /// Every attach restarts at step 1 and refills the grid with blank rows, so reopening the
        /// wizard discards earlier input.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            this.CurrentStep = 1;
            this.StepViewModel = this.EffectSelectViewModel;
            EffectSelectViewModel.Init(MaterialType.SingleImage, MaterialStyleGrpLevel.Container, null);
            this.InputsViewModel.Init();
        }

        #region 按钮事件

        public void BtnCloseClick()
        {
            this.TryClose();
        }

        /// <summary>
        /// At step 1 nothing happens; going back from step 3 keeps the grid rows because the same
        /// InputsViewModel is reused.
        /// </summary>
        public void GoPre()
        {
            if (CurrentStep == 2)
            {
                this.StepViewModel = EffectSelectViewModel;
                CurrentStep = 1;
            }
            else if (CurrentStep == 3)
            {
                this.StepViewModel = this.InputsViewModel;
                CurrentStep = 2;
            }
        }

        /// <summary>
        /// Used by the effect step's delegate, which passes no rows; at step 2 this would import
        /// null, which Import treats as an empty batch.
        /// </summary>
        public void GoNext()
        {
            GoNext(null);
        }

        public void GoNext(List<SingleImageModel> models)
        {
            if (this.CurrentStep == 1)
            {
                this.StepViewModel = this.InputsViewModel;
                this.CurrentStep = 2;
            }
            else if (this.CurrentStep == 2)
            {
                // Import runs first so AddInfos and FailedInfos, which raise no change
                // notification when first assigned, exist before the result view binds to them.
                this.ResultViewModel.Import(models);
                this.StepViewModel = this.ResultViewModel;
                this.CurrentStep = 3;
            }
        }

        #endregion
    }

    /// <summary>
    /// Collects up to MaxPasteCount filled rows from a 50-row grid and attaches a new entity to
    /// each before handing them to the wizard.
    /// </summary>
    public class InputsViewModel : BaseViewModel
    {
        #region 所需
        private readonly int MaxPasteCount = 50;
        private SelecteEffectArg _selecteEffectArg;
        private System.Windows.Controls.DataGrid dglist;
        public AddsViewModel Owner { get; set; }

        public BindableCollection<SingleImageModel> Models { get; set; }

        private List<SingleImageModel> _selectedModels = new List<SingleImageModel>();

        #endregion

        public InputsViewModel()
        {
            Models = new BindableCollection<SingleImageModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        /// <summary>
        /// Keeps the grid and the current selection as SingleImageModel items; Cast throws if the
        /// grid holds any other item type.
        /// </summary>
        public void DGList_SelectionChanged(object sender)
        {
            dglist = (System.Windows.Controls.DataGrid)sender;
            var sval = dglist.SelectedItems;
            _selectedModels = sval.Cast<SingleImageModel>().ToList();
        }

        #region 按钮事件
        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        /// <summary>
        /// The limit counts only the non-blank rows returned by GetModels; exceeding it shows a
        /// warning and stays on this step.
        /// </summary>
        public void BtnNextClick()
        {
            var models = this.GetModels();
            if (models.Count > MaxPasteCount)
            {
                ShowWarningMessage(string.Format("最多支持{0}行数据", MaxPasteCount));
                return;
            }
            Owner.GoNext(models);
        }

        public void BtnCancelClick()
        {
            this.Owner.TryClose();
        }

        #endregion

        /// <summary>
        /// Rows are numbered 1 to 50; the change notification is raised for the grid even though
        /// the collection instance is unchanged.
        /// </summary>
        public void Init()
        {
            this.Models.Clear();
            for (int i = 0; i < 50; i++)
            {
                this.Models.Add(new SingleImageModel() { Number = i + 1 });
            }
            this.NotifyOfPropertyChange(() => this.Models);
        }

        /// <summary>
        /// Stored for GetEntity, which reads its Binders, so rows cannot be built until the effect
        /// step has delivered an argument.
        /// </summary>
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        /// <summary>
        /// A row is skipped only when picture, URL and all five themes are blank after trimming;
        /// any other row is kept, gets "启用" as PauseName if that is blank, and gets a fresh entity.
        /// </summary>
        private List<SingleImageModel> GetModels()
        {
            List<SingleImageModel> list = new List<SingleImageModel>();
            foreach (var model in this.Models)
            {
                if (string.IsNullOrEmpty((model.BigPic ?? "").Trim()) && string.IsNullOrEmpty((model.VisitUrl ?? "").Trim())
                    && string.IsNullOrEmpty((model.Theme1 ?? "").Trim()) && string.IsNullOrEmpty((model.Theme2 ?? "").Trim())
                    && string.IsNullOrEmpty((model.Theme3 ?? "").Trim()) && string.IsNullOrEmpty((model.Theme4 ?? "").Trim())
                    && string.IsNullOrEmpty((model.Theme5 ?? "").Trim()))
                {
                    continue;
                }
                if (string.IsNullOrEmpty((model.PauseName ?? "").Trim()))
                {
                    model.PauseName = "启用";
                }
                // GetEntity changes the row itself by replacing its Entity, so pressing Next again
                // rebuilds every entity from the grid.
                this.GetEntity(model);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Builds a new PC entity for the current account, marked as new, and stores it on the row
        /// instead of returning it.
        /// </summary>
        private void GetEntity(SingleImageModel model)
        {
            var entity = new SingleImageEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.New;
            entity.DeviceType = DeviceType.PC;
            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            entity.MaterialType = MaterialType.SingleImage;

            entity.BigPic = (model.BigPic ?? "").Trim();
            entity.BigPicTag = ColumnState.Unmodify;
            entity.VisitUrl = MyTools.GetFormatUrl(model.VisitUrl);
            // Themes keep their original spacing, since only the blank check trims; with Theme1
            // "a", Theme2 "  " and Theme4 "b" the list is "a", "b".
            var themes = new List<string>();
            if (!string.IsNullOrEmpty((model.Theme1 ?? "").Trim())) themes.Add(model.Theme1);
            if (!string.IsNullOrEmpty((model.Theme2 ?? "").Trim())) themes.Add(model.Theme2);
            if (!string.IsNullOrEmpty((model.Theme3 ?? "").Trim())) themes.Add(model.Theme3);
            AddThemes(model, themes);
            entity.Themes = themes;
            // Any PauseName other than exactly "启用" pauses the entity.
            entity.Pause = model.PauseName != "启用";
            // Every row in this call uses the same binders, taken from the last effect callback.
            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);
            model.Entity = entity;
            model.Reloading();
        }

        private static void AddThemes(SingleImageModel model, List<string> themes)
        {
            if (!string.IsNullOrEmpty((model.Theme4 ?? "").Trim())) themes.Add(model.Theme4);
            if (!string.IsNullOrEmpty((model.Theme5 ?? "").Trim())) themes.Add(model.Theme5);
        }

    }

    /// <summary>
    /// Shows the outcome of validation and, on Next, saves the accepted rows.
    /// </summary>
    public class ResultViewModel : BaseViewModel
    {

        #region 所需

        private Views.SingleImage.ListViewModel _listViewModel;
        private string _addsHeaderText;
        private string _failedHeaderText;
        public AddsViewModel Owner { get; set; }

        public BindableCollection<SingleImageModel> AddInfos { get; set; }

        public BindableCollection<SingleImageModel> FailedInfos { get; set; }

        public Views.SingleImage.ListViewModel ListViewModel
        {
            get
            {

                if (_listViewModel == null)
                {
                    _listViewModel = IoC.Get<Views.SingleImage.ListViewModel>();
                }
                return _listViewModel;
            }
        }

        public string AddsHeaderText
        {
            get { return _addsHeaderText; }
            set
            {
                _addsHeaderText = value;
                this.NotifyOfPropertyChange(() => this.AddsHeaderText);
            }
        }


        public string FailedHeaderText
        {
            get { return _failedHeaderText; }
            set
            {
                _failedHeaderText = value;
                this.NotifyOfPropertyChange(() => this.FailedHeaderText);
            }
        }

        #endregion

        #region 按钮事件
        public void BtnPreClick()
        {
            this.Owner.GoPre();
        }

        /// <summary>
        /// The wizard closes only after a successful insert, and the list is then reloaded; on
        /// failure or an empty AddInfos it stays open.
        /// </summary>
        public void BtnNextClick()
        {
            if (this.Adds())
            {
                ListViewModel.Loading();
            }
            else
            {
                return;
            }
            this.Owner.TryClose();
        }

        public void BtnCancelClick()
        {
            this.Owner.TryClose();
        }
        #endregion

        /// <summary>
        /// Both lists are cleared on every import, so going back and forward again never duplicates
        /// rows.
        /// </summary>
        public void Import(List<SingleImageModel> models)
        {
            if (AddInfos == null) AddInfos = new BindableCollection<SingleImageModel>();
            else AddInfos.Clear();
            if (FailedInfos == null) FailedInfos = new BindableCollection<SingleImageModel>();
            else FailedInfos.Clear();

            if (models == null || models.Count == 0)
            {
                AddsHeaderText = string.Format("新增单图数据【{0}】", AddInfos.Count());
                FailedHeaderText = string.Format("校验失败单图【{0}】", FailedInfos.Count());
                return;
            }

            // The first row's bind level and groups stand for the whole batch; the current count
            // is the highest bound count among its target groups, so the fullest target decides.
            var first = models.First();
            BindSetModel service = new BindSetModel(MaterialType.SingleImage);
            int maxCount = service.GetMaxCount(first.BindLevel);
            int currentCount = first.Entity.MaterialStyleGrpList.Max(m => service.GetBindedCount(first.BindLevel, m.TargetUUID));
            string bindLevel = ReflectionHelper.GetEnumDescription(first.BindLevel);
            // Each accepted row raises the count, so with a limit of 10 and 8 already bound, the
            // first two valid rows are added and every later row fails with the limit message;
            // rows that fail validation use up no slot.
            foreach (var model in models)
            {
                if (currentCount >= maxCount)
                {
                    model.FailReason = string.Format("该{0}已绑定{1}条单图", bindLevel, maxCount);
                }
                else
                {
                    model.Validate(true);
                }
                if (string.IsNullOrEmpty(model.FailReason))
                {
                    AddInfos.Add(model);
                    currentCount++;
                }
                else
                {
                    FailedInfos.Add(model);
                }
            }
            AddsHeaderText = string.Format("新增单图数据【{0}】", AddInfos.Count());
            FailedHeaderText = string.Format("校验失败单图【{0}】", FailedInfos.Count());
        }

        /// <summary>
        /// Returns true only when there was something to add and every copy and the insert
        /// succeeded.
        /// </summary>
        public bool Adds()
        {
            var restores = new List<System.Action>();
            try
            {
                if (this.AddInfos != null && this.AddInfos.Count > 0)
                {
                    // A deferred query over AddInfos, enumerated once for copying and then passed
                    // as it is to InsertList.
                    var models = from m in AddInfos select m.Entity;

                    // Copies go under the local application data folder, in a subfolder named by
                    // account id.
                    var accountDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\");
                    foreach (var model in models)
                    {
                        var filePath = model.BigPic;
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            var fileName = Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(filePath);
                            // Images are copied into the current account's own folder under a
                            // unique prefix, so two sources with the same name keep two copies.
                            var dest = accountDir + BAccount.CurrentAccount.AccountID.ToString() + "\\" + fileName;
                            MyPicUtils.CopyPicWithMobileEnabled(filePath, dest);
                            var entity = model;
                            // Records how to undo the path change, so the catch block can point
                            // each entity back at its source file.
                            restores.Add(() => entity.BigPic = filePath);
                            model.BigPic = dest;
                        }
                    }

                    var dbKey = BAccount.GetDBKey();
                    IoC.Get<ISingleImageBusiness>().InsertList(dbKey, models, false);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether copying or inserting, is logged and shown, and the caller sees
                // false. Images copied before the failure stay copied.
                foreach (var restore in restores) restore();
                _log.ErrorFormat("批量添加单图：{0}", ex.Message);
                ShowWarningMessage(string.Format("批量添加单图失败：{0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Resolved through IoC when the view model is constructed, before the constructor body
        /// runs.
        /// </summary>
        ILogService _log = IoC.Get<ILogService>();
    }

    /// <summary>
    /// Loads one record by id for read-only display; FailedVisibility is Visible only when the
    /// record has an audit failure reason.
    /// </summary>
    public class PreviewViewModel : BaseViewModel, ISingleInstance
    {

        #region 所需
        public SingleImageModel Model { get; set; }

        #endregion

        public System.Windows.Visibility FailedVisibility { get; set; }

        public PreviewViewModel()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 按钮事件
        public void BtnCloseClick()
        {
            this.TryClose(false);
        }

        #endregion


        /// <summary>
        /// Only the first returned record is used; when none is found a message is shown and Model
        /// keeps its earlier value.
        /// </summary>
        public void Init(IEnumerable<long> ids)
        {
            var dbKey = BAccount.GetDBKey();
            var shadows = IoC.Get<ISingleImageBusiness>().GetShadowListByIds(dbKey, ids);
            if (!shadows.Any())
            {
                this.ShowMessageDialog("影子单图", "影子单图不存在", MessageDialog.DialogType.MESSAGE);
                return;
            }
            Model = new SingleImageModel((SingleImageEntity)shadows.First());
            FailedVisibility = String.IsNullOrEmpty(Model.AuditFailedReason) ? Visibility.Collapsed : Visibility.Visible;
        }
    }

}
