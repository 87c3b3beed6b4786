/*
 * The list screen for single-image materials: it gives the shared base list class its business
 * object, database key, material type and advanced-edit helpers, and it registers itself globally
 * and with the event aggregator. The grid event handlers write each edit through _business, always
 * passing DbKey, and then refresh the grid, the button and tab state, or the edit panel. Add opens
 * the wizard dialogs. Copy and export fetch the selected entities by UUID. GenerateFilterForm maps
 * a column header to a database field and a popup type. GetSearchCondition assembles the current
 * search state and also copies the filters into a static field on SingleImageBusiness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Base;
using Melrorix.StartUp.Views.MaterialStyle.SingleImage;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.ExportLogic;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using ModelService = RENNOTIA.Model.ModelService;
using Melrorix.StartUp.Views.MaterialStyle;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;

namespace Melrorix.StartUp.Views.SingleImage
{
    public class ListViewModel : BaseMaterialStyleListViewModel<SingleImageModel>
        , ISingleInstance
        , ISingleImageViewModel
        , IListViewModel
    {
        /// <summary>
        /// The same instance is also assigned to the base class's MaterialBusiness and
        /// MaterialStyleBusiness, so base-class operations and this class's handlers share one
        /// business object.
        /// </summary>
        private ISingleImageBusiness _business;
        public ListViewModel(ISingleImageBusiness singleImageBusiness)
        {
            _business = singleImageBusiness;
            MaterialBusiness = _business;
            MaterialStyleBusiness = _business;
            MaterialName = "单图";
            EditTabItem = EditTabItem.EditTabItem_SingleImage;
            MaterialType = MaterialType.SingleImage;
            EMAdvanceSearchType = EMAdvanceSearchType.SingleImageType;
            // The edit panel gets a back-reference to this list; the selection and cell handlers
            // below call its RefreshUI after changes.
            EditViewModel = IoC.Get<EditViewModel>();
            EditViewModel.ListViewModel = this;
            // All three advanced-edit helpers are built for the same AdvancedEditMaterialType
            // value.
            AdvanceAddFix = new MAddFix(RENNOTIA.Model.MelrorixEnum.AdvancedEditMaterialType.宣传头像); 
            AdvanceUrl = new MAdvanceUrl(RENNOTIA.Model.MelrorixEnum.AdvancedEditMaterialType.宣传头像);
            AdvanceTextReplace = new MTextReplace(RENNOTIA.Model.MelrorixEnum.AdvancedEditMaterialType.宣传头像);
            // Read once at construction and passed as the first argument to every _business call
            // in this class.
            DbKey = BAccount.GetDBKey();
            // Stores this instance in a global on MyApplication and subscribes it to the event
            // aggregator, so both hold a reference to it from construction on.
            MyApplication.C_SingleImageView = this;
            EventAggregator.Subscribe(this);
        }
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 增
        /// <summary>
        /// 批量添加单图
        /// </summary>
        public void BtnAddsClick()
        {
            // Batch add uses AddsViewModel, with the same effect-selector initialisation as DoAdd.
            AddsViewModel vm = IoC.Get<AddsViewModel>();
            vm.EffectSelectViewModel.Init(MaterialType, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Single);
            IoC.Get<IWindowManager>().ShowDialog(vm);
        }

        public override void DoAdd()
        {
            AddViewModel vm = IoC.Get<AddViewModel>();
            // Init runs before ShowDialog; when the view attaches, AddViewModel's OnViewAttached
            // calls Init again with the same arguments.
            vm.EffectSelectViewModel.Init(MaterialType, RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Single);
            IoC.Get<IWindowManager>().ShowDialog(vm);
        }
        #endregion

        #region 删
        public void BtnDeleteShadowClick()
        {
            // An empty or null selection returns before the confirmation prompt is shown.
            if(this.SelectedUUIDs == null || this.SelectedUUIDs.Count == 0)
            {
                return;
            }
            var msg = "删除操作会将会删除所选范围内所有的新增物料，并对历史物料进行标记，下次上传时将服务器端物料进行删除。确认要执行删除操作吗？";
            if (!ShowConfirmDialog("删除单图影子", msg))
            {
                return;
            }
            // The shadows are deleted only after confirmation, and LoadingSelected then runs, as
            // it does in the combo-box handler.
            _business.DeleteShadows(this.DbKey, this.SelectedUUIDs);
            LoadingSelected();
        }
        #endregion

        #region 改

        /// <summary>
        /// 处理多选
        /// </summary>
        /// <param name="sender"></param>
        public void HandleMultiSelection(object sender)
        {
            // Only selections of more than one row refresh the edit panel here; clicking a single
            // row does nothing in this handler.
            List<SingleImageModel> entityList = ((DataGrid)sender).SelectedItems.Cast<SingleImageModel>().ToList();
            if (entityList.Count > 1)
            {
                this.EditViewModel.RefreshUI(entityList);
            }
        }

        public void EditImg_MouseUp(object sender, string propertyName)
        {
            Image image = sender as Image;
            if (image == null)
            {
                return;
            }
            SingleImageModel model = image.DataContext as SingleImageModel;
            if (model == null)
            {
                return;
            }
            // Editing flags on the clicked row are cleared before the switch sets a new one, so an
            // unmatched propertyName just leaves them cleared.
            model.ClearEditingTag(true);
            //设置控件控制状态
            switch (propertyName)
            {
                case "PauseName":
                    model.IsEditingPause = true;
                    return;

                case "BindType":
                    // UpdateBindType(null) and ShowShadow work from the current selection, not
                    // from the clicked row's model.
                    UpdateBindType(null);
                    return;

                case "Shadow":
                    ShowShadow();
                    return;
            }
        }

        public void DGList_Cell_LostFocus(object sender, string propertyName)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            SingleImageModel model = textBox.DataContext as SingleImageModel;
            if (model == null)
            {
                return;
            }
            // Update is called only after UpdateTag and UpdateLocalState have run on the model,
            // and the editing tag is cleared only after the write; the button, tab and preview
            // refreshes then read the saved state.
            model.UpdateTag();
            model.UpdateLocalState();
            _business.Update(DbKey, model.Entity);
            model.ClearEditingTag(true);
            UpdateButtonState();
            UpdateTabErrorInfo();
            //更新预览
            EditViewModel.RefreshUI();
        }

        public void DGList_Cell_SelectionChanged(object sender, SelectionChangedEventArgs e, string propertyName)
        {
            ComboBox comboBox = sender as ComboBox;
            // Selection changes that happen while the drop-down is closed, such as those from
            // binding, are ignored, so only a pick made in the open list writes to the database.
            if (comboBox == null || comboBox.SelectedItem == null || !comboBox.IsDropDownOpen)
            {
                return;
            }
            SingleImageModel model = comboBox.DataContext as SingleImageModel;
            if (model == null)
            {
                return;
            }
            ComboBoxItem selectedItem = comboBox.SelectedItem as ComboBoxItem;
            if (selectedItem == null)
            {
                return;
            }
            // Any item text other than the pause label writes paused = false; for example,
            // choosing "启用" calls UpdatePause with false.
            string content = selectedItem.Content.ToString();
            if (propertyName == "PauseName")
            {
                bool paused = (content == "暂停");
                _business.UpdatePause(this.DbKey,model.UUID, paused);
            }
            // LoadingSelected runs for every propertyName, even though only PauseName writes
            // anything.
            LoadingSelected();
        }
        public void DGList_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HandleMultiSelection(sender);
        }
        #endregion

        public override void DoExport(string expFilePath)
        {
            List<SingleImageEntity> entityList = new List<SingleImageEntity>();
            // The foreach casts each returned item to SingleImageEntity while copying the results
            // into the export list.
            foreach (SingleImageEntity entity in _business.GetListByUUIDs(this.DbKey, this.SelectedUUIDs.Select(m => m)))
            {
                entityList.Add(entity);
            }
            MaterialStyleExport.Export(expFilePath, MaterialType, entityList);
        }

        public override void DoCopy(StringBuilder clipboardText)
        {
            // EditModel is marked as a copy from the single-image tab, and SetDataValue at the end
            // stores the raw entities alongside the clipboard text.
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = (Melrorix.MyControl.MyControl.TabItem)EditTabItem.EditTabItem_SingleImage;
            List<SingleImageEntity> entityList = _business.GetListByUUIDs(this.DbKey, this.SelectedUUIDs).Cast<SingleImageEntity>().ToList();
            IModelTrans modelTrans = ModelTransFactory.GetModelTrans(MaterialType);
            foreach (SingleImageEntity entity in entityList)
            {
                // The converted model is used only for its display names (device, pause, status,
                // shadow status); the picture and URL come straight from the entity.
                SingleImageModel model = (SingleImageModel)modelTrans.TransEntityToModel(entity);
                clipboardText.Append(entity.BigPic + "\t");
                clipboardText.Append(entity.VisitUrl + "\t");
                // Each row has seven tab-separated fields and ends with CRLF; a null Themes still
                // writes a tab so the columns stay aligned. For example, Themes {"a","b"} writes
                // "a,b\t".
                if (entity.Themes != null)
                {
                    clipboardText.Append(string.Join(",", entity.Themes) + "\t");
                }
                else
                {
                    clipboardText.Append("\t");
                }
                clipboardText.Append(model.DeviceTypeName + "\t");
                clipboardText.Append(model.PauseName + "\t");
                clipboardText.Append(model.StatusName + "\t");
                clipboardText.Append(model.ShadowStatusName + "\r\n");
            }
            MyApplication.EditModel.SetDataValue(entityList);
        }

        #region 查

        /// <summary>
        /// 弹进行设置，设置高级查询条件
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        public override FilterPopupForm GenerateFilterForm(string header)
        {
            // Returns null for any header not matched by the switch.
            FilterPopupForm filterPopup = null;
            var title = header + ":";
            var multiSelectType = new FilterMultiSelectType();
            multiSelectType.ColName = header;
            var colName = header;
            switch (colName)
            {
                case "标签"://单行文本查询
                    multiSelectType.DBField = "Name";
                    // The free-text columns set IsOnlyLike, so the entered text is matched as a
                    // partial match on the mapped field.
                    multiSelectType.IsOnlyLike = true;
                    filterPopup = new FilterNameTextPopupForm(EMAdvanceSearchType, title, multiSelectType);
                    break;
                case "URL"://单行文本查询
                    multiSelectType.DBField = "Content";
                    multiSelectType.IsOnlyLike = true;
                    filterPopup = new FilterNameTextPopupForm(EMAdvanceSearchType, title, multiSelectType);
                    break;
                case "审核状态":
                    // The display label maps to the stored Status value; "本地新增" maps to "0".
                    var dictAppAccountState = new Dictionary<string, string>();
                    dictAppAccountState.Add("正常", "105");
                    dictAppAccountState.Add("审核中", "106");
                    dictAppAccountState.Add("审核未通过", "107");
                    dictAppAccountState.Add("本地新增", "0");
                    multiSelectType.FieldMappings = dictAppAccountState;
                    multiSelectType.DBField = "Status";
                    filterPopup = new FilterMultiSelectPopupForm(EMAdvanceSearchType, title, multiSelectType, true);
                    break;
                case "影子状态":
                    var dictShadow = new Dictionary<string, string>();
                    // "(无)" maps to the literal string "NULL", not to a numeric code.
                    dictShadow.Add("(无)", "NULL");
                    dictShadow.Add("审核中", "106");
                    dictShadow.Add("审核未通过", "107");
                    multiSelectType.FieldMappings = dictShadow;
                    filterPopup = new FilterMultiSelectPopupForm(EMAdvanceSearchType, title, multiSelectType, true);
                    break;
                case "投放设备":
                    var dictDeviceType = new Dictionary<string, string>();
                    // The labels come from ModelService rather than from literals: PC maps to "1"
                    // and Mobile maps to "2".
                    dictDeviceType.Add(ModelService.GetValue.DeviceTypeValue(RENNOTIA.Model.MelrorixEnum.ReportDevice.PC), "1");
                    dictDeviceType.Add(ModelService.GetValue.DeviceTypeValue(RENNOTIA.Model.MelrorixEnum.ReportDevice.Mobile), "2");
                    multiSelectType.FieldMappings = dictDeviceType;
                    multiSelectType.DBField = "DeviceType";
                    filterPopup = new FilterMultiSelectPopupForm(EMAdvanceSearchType, title, multiSelectType, true);
                    break;
                case "启用/暂停":
                    var dictPause = new Dictionary<string, string>();
                    dictPause.Add("启用", "0");
                    dictPause.Add("暂停", "1");
                    multiSelectType.FieldMappings = dictPause;
                    multiSelectType.DBField = "Pause";
                    // Pause is the only column that uses a single-select popup; the other choice
                    // columns use multi-select.
                    filterPopup = new Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType, title, multiSelectType, true);
                    break;
                case "展示数":
                    // The three report columns each use the range popup on their own R-prefixed
                    // field, with an empty final argument.
                    multiSelectType.DBField = "RImpression";
                    filterPopup = new Melrorix.Windows.MyControl.Filter.FilterReportRangePopupForm1(EMAdvanceSearchType, title, multiSelectType, "");
                    break;
                case "点击数":
                    multiSelectType.DBField = "RClick";
                    filterPopup = new Melrorix.Windows.MyControl.Filter.FilterReportRangePopupForm1(EMAdvanceSearchType, title, multiSelectType, "");
                    break;
                case "消耗":
                    multiSelectType.DBField = "RCost";
                    filterPopup = new Melrorix.Windows.MyControl.Filter.FilterReportRangePopupForm1(EMAdvanceSearchType, title, multiSelectType, "");
                    break;
            }
            return filterPopup;
        }
        public override SearchCondition GetSearchCondition()
        {
            SearchCondition searchCondition = new SearchCondition();
            searchCondition.IsExactSearch = this.IsExactSearch;
            searchCondition.SearchText = this.MelrorixContext.SearchText;
            searchCondition.SearchConType = this.MelrorixContext.SearchConType;
            searchCondition.OrderColumnList = this.OrderColumns;
            searchCondition.SearchFilters = SearchFilters;
            // Side effect: every call overwrites the static CurrentFilters, so SingleImageBusiness
            // sees the filters from the latest search.
            SingleImageBusiness.CurrentFilters = this.SearchFilters.CurrentFilters;
            return searchCondition;
        }
        public override void SetOrderColumnsAfterHeaderClick(string name, bool isAsc)
        {
            name = name.Replace("C_", "");
            // Each header click appends orderings on IsNew and then CpcPlanId in the given
            // direction; OrderColumns is appended to here, not replaced.
            OrderColumns.Add(new OrderColumn("IsNew", isAsc));
            OrderColumns.Add(new OrderColumn("CpcPlanId", isAsc));
        }
        #endregion
        /// <summary>
        /// Previews only the first selected material; nothing is shown when none is selected.
        /// </summary>
        private void ShowShadow()
        {
            if(this.SelectedUUIDs == null || !this.SelectedUUIDs.Any())
            {
                return;
            }
            // Only the Id of the first returned entity is used, so the preview is initialised with
            // a one-element list.
            var model = _business.GetListByUUIDs(this.DbKey, this.SelectedUUIDs.Select(m => m)).First();
            var ids = new List<long>() { model.Id };
            var previewViewModel = IoC.Get<PreviewViewModel>();
            previewViewModel.Init(ids);
            ShowDialog(previewViewModel);
            
        }
        public override void RefreshChannelUI()
        {
        }
    }
}
