/*
 * Drives the subchain material list: it opens the add dialogs, writes grid edits straight to the
 * store, and supplies the filter popups, search condition, export and copy that the base list
 * class calls. The constructor hands one ISubchainBusiness to the base as both material and style
 * business. It also creates the edit panel and links it back, captures DbKey, publishes the
 * instance in MyApplication.C_SubchainView and subscribes it to the event aggregator. Writes go
 * through _business with DbKey and are followed either by a reload of the selected rows or by a
 * refresh of button state, tab errors and the edit panel.
 */
using Caliburn.Micro;
using Newtonsoft.Json.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Base;
using Melrorix.StartUp.Views.MaterialStyle.Subchain.Preview;
using Melrorix.StartUp.Views.Subchain.Add;
using Melrorix.Windows;
using Melrorix.Windows.MyClass.ExportLogic;
using Melrorix.Windows.MyControl.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ModelService = RENNOTIA.Model.ModelService;
using RENNOTIA.Common;
using OperateType = Melrorix.Windows.MyClass.OperateType;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Views.MaterialStyle;

namespace Melrorix.StartUp.Views.Subchain
{
    public class ListViewModel : BaseMaterialStyleListViewModel<SubchainModel>, ISingleInstance, IListViewModel, ISubchainViewModel
    {
        private ISubchainBusiness _business;

        /// <summary>
        /// Both start Visible; the setters raise change notification so bound views follow.
        /// </summary>
        private Visibility longSubchainVisibiliy = Visibility.Visible;
        private Visibility shortSubchainVisibiliy = Visibility.Visible;

        public Visibility LongSubchainVisibiliy
        {
            get { return longSubchainVisibiliy; }
            set
            {
                longSubchainVisibiliy = value;
                NotifyOfPropertyChange(() => LongSubchainVisibiliy);
            }
        }
        public Visibility ShortSubchainVisibiliy
        {
            get { return shortSubchainVisibiliy; }
            set
            {
                shortSubchainVisibiliy = value;
                NotifyOfPropertyChange(() => ShortSubchainVisibiliy);
            }
        }

        public ListViewModel(ISubchainBusiness subchainBusiness)
        {
            _business = subchainBusiness;
            // MaterialBusiness and MaterialStyleBusiness get the same object, so the base list's
            // operations and this class's own calls share one business instance.
            MaterialBusiness = _business;
            MaterialStyleBusiness = _business;
            MaterialName = "子链";

            // MaterialType is LongSubchain for the whole list. DoExport and DoCopy pass it on, so
            // all selected rows are exported and converted through that type's handling.
            EditTabItem = EditTabItem.subchain;
            MaterialType = MaterialType.LongSubchain;
            EMAdvanceSearchType = EMAdvanceSearchType.Subchain;

            /*编辑区*/
            EditViewModel = IoC.Get<EditViewModel>();
            // The back link lets the edit panel reach this list.
            EditViewModel.ListViewModel = this;

            //批量更新用
            AdvanceAddFix = new MAddFix(AdvancedEditMaterialType.SubchainCompose);
            AdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.SubchainCompose);
            AdvanceTextReplace = new MTextReplace(AdvancedEditMaterialType.SubchainCompose);

            // Read once here; every business call in this class uses this key.
            DbKey = BAccount.GetDBKey();

            // Publishes this instance in a static slot of MyApplication.
            MyApplication.C_SubchainView = this;

            EventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 创建界面（长子链单条，长子链组）
        public void BtnAddLongClick()
        {
            Screen viewModel = IoC.Get<LongAddViewModel>();
            IoC.Get<IWindowManager>().ShowDialog(viewModel, null, null);
        }

        public void BtnAddShortClick()
        {
            ShortAddViewModel viewModel = IoC.Get<ShortAddViewModel>();
            // The effect selector is initialised for short subchains before the modal dialog
            // opens.
            viewModel.EffectSelectViewModel.Init(MaterialType.ShortSubchain);
            IoC.Get<IWindowManager>().ShowDialog(viewModel, null, null);
        }
        #region 长子链批量添加
        public void BtnAddsLongClick()
        {
            Screen viewModel = IoC.Get<LongAddsViewModel>();
            IoC.Get<IWindowManager>().ShowDialog(viewModel, null, null);
        }
        #endregion
        #region 短子链批量添加
        public void BtnAddsShortClick()
        {
            var viewModel = IoC.Get<ShortAddsViewModel>();
            // The batch variant also passes the Adgroup level to the selector.
            viewModel.EffectSelectViewModel.Init(MaterialType.ShortSubchain,MaterialStyleGrpLevel.Adgroup);
            IoC.Get<IWindowManager>().ShowDialog(viewModel, null, null);
        }
        #endregion
        #endregion


        #region 影子删除
        public void BtnDeleteShadowClick()
        {
            // Returns without prompting when nothing is selected. The delete runs only after the
            // user confirms, and then the selected rows are reloaded to show their new shadow
            // state.
            if (SelectedUUIDs == null || !SelectedUUIDs.Any())
                return;
            string description = "删除操作会将会删除所选范围内所有的新增物料，并对历史物料进行标记，下次上传时将服务器端物料进行删除。确认要执行删除操作吗？";
            if (!ShowConfirmDialog("删除子链影子", description)) return;
            _business.DeleteShadows(DbKey, SelectedUUIDs);
            this.LoadingSelected();
        }
        #endregion


        #region 编辑功能

        public void HandleMultiSelection(object sender)
        {
            // sender must be a DataGrid whose selected items are all SubchainModel; otherwise the
            // next line throws.
            DataGrid grid = sender as DataGrid;
            List<SubchainModel> tempModels = grid.SelectedItems.Cast<SubchainModel>().ToList();
            // Only a multi-row selection refreshes the edit panel with those rows; selecting one
            // row leaves the panel as it was.
            if (tempModels.Count > 1)
            {
                EditViewModel.RefreshUI(tempModels);
            }
        }

        public void EditImg_MouseUp(object sender, string propertyName)
        {
            Image orgObj = sender as Image;
            if (orgObj == null)
                return;

            SubchainModel subchain = orgObj.DataContext as SubchainModel;
            if (subchain == null)
                return;

            // Editing flags are cleared before the switch. An unmatched propertyName therefore
            // leaves the row with no edit mode set.
            subchain.ClearEditingTag();
            switch (propertyName)
            {
                case SubchainPropertyName.PauseName: subchain.IsEditingPause = true; return;
                case SubchainPropertyName.BindType: UpdateBindType(); return;
                case SubchainPropertyName.Shadow: ShowShadow(); return;
            }
        }

        public void DGList_Cell_LostFocus(object sender, string propertyName)
        {
            TextBox target = sender as TextBox;
            if (target == null)
                return;

            SubchainModel subchain = target.DataContext as SubchainModel;
            if (subchain == null)
                return;


            // The text is trimmed and its spaces replaced before saving, and the binding source is
            // updated with the cleaned value.
            target.Text = target.Text.Trim().ReplaceSpace();
            // The cleaned text is pushed into the model before UpdateTag and UpdateLocalState read
            // it, so the saved entity holds the trimmed value rather than what was typed.
            var textBinding = target.GetBindingExpression(TextBox.TextProperty);
            if (textBinding != null)
                textBinding.UpdateSource();
            subchain.UpdateTag();
            subchain.UpdateLocalState();

            // The save comes before ClearEditingTag and the UI refreshes, so buttons, tab errors
            // and the edit panel reflect the stored row.
            _business.Update(DbKey, subchain.Entity);
            subchain.ClearEditingTag();
            UpdateButtonState();
            UpdateTabErrorInfo();
            EditViewModel.RefreshUI();
        }

        public void DGList_Cell_SelectionChanged(object sender, SelectionChangedEventArgs e, string propertyName)
        {
            ComboBox target = sender as ComboBox;
            // Changes are ignored unless the drop-down is open, so a selection set by binding
            // while rows load writes nothing. Once past these checks, the selected rows are
            // reloaded for every propertyName, even when nothing was written.
            if (target == null || target.SelectedItem == null || !target.IsDropDownOpen)
                return;

            SubchainModel subchain = target.DataContext as SubchainModel;
            if (subchain == null)
                return;

            ComboBoxItem cbi = target.SelectedItem as ComboBoxItem;
            if (cbi == null)
                return;
            string value = cbi.Content.ToString();

            //暂停状态
            if (propertyName == SubchainPropertyName.PauseName)
            {
                // Any value other than SubchainPauseStatus.PAUSE is saved as not paused.
                bool pause = value == SubchainPauseStatus.PAUSE;
                _business.UpdatePause(DbKey, subchain.UUID, pause);
            }
            //刷新所有数据
            this.LoadingSelected();
        }
        #endregion

        public override void DoAdd()
        {
        }

        /// <summary>
        /// Fetches the selected entities by UUID, copies them into a typed list and hands them to
        /// MaterialStyleExport along with this list's MaterialType.
        /// </summary>
        public override void DoExport(string expFilePath)
        {
            List<SubchainEntity> exportList = new List<SubchainEntity>();
            foreach (SubchainEntity source in _business.GetListByUUIDs(DbKey, from m in SelectedUUIDs select m))
            {
                exportList.Add(source);
            }
            MaterialStyleExport.Export(expFilePath, MaterialType, exportList);
        }

        public override void DoCopy(StringBuilder clipboardText)
        {
            #region 生成数据

            // EditModel is marked as a copy of subchain rows before the text is built. At the end,
            // the copied entities are stored in it alongside the text written to clipboardText.
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = (Melrorix.MyControl.MyControl.TabItem)EditTabItem.subchain;

            List<SubchainEntity> copiedList = _business.GetListByUUIDs(DbKey, SelectedUUIDs).Cast<SubchainEntity>().ToList();

            // Each entity is converted with the converter for this list's MaterialType to get its
            // display names.
            var trans = ModelTransFactory.GetModelTrans(MaterialType);
            foreach (SubchainEntity item in copiedList)
            {
                var entityModel = (SubchainModel)trans.TransEntityToModel(item);
                // Every field is followed by a tab, including the last one before CRLF. A row has
                // six fixed fields, then for each item its Name, its Content for long or mixed
                // subchains only, and its URL. A short subchain with two items gives 6 + 2×2 = 10
                // fields; a long one with two items gives 6 + 3×2 = 12.
                clipboardText.Append(entityModel.MaterialTypeName + "\t");
                clipboardText.Append(entityModel.ComposeTypeName + "\t");
                clipboardText.Append(entityModel.DeviceTypeName + "\t");
                clipboardText.Append(entityModel.PauseName + "\t");
                clipboardText.Append(entityModel.StatusName + "\t");
                clipboardText.Append(entityModel.ShadowStatusName + "\t");

                foreach (SubchainItem detail in item.SubchainItemList)
                {
                    clipboardText.Append(detail.Name + "\t");
                    if (entityModel.MaterialType == MaterialType.LongSubchain || entityModel.MaterialType == MaterialType.MixSubchain)
                    {
                        clipboardText.Append(detail.Content + "\t");
                    }
                    clipboardText.Append(detail.URL + "\t");
                }
                clipboardText.Append("\r\n");
            }

            MyApplication.EditModel.SetDataValue(copiedList);

            #endregion
        }

        public override FilterPopupForm GenerateFilterForm(string header)
        {
            // Builds the filter popup for a column header; a header not matched below returns
            // null.
            FilterPopupForm popupForm = null;
            string labelText = header + ":";
            FilterMultiSelectType filterModel = new FilterMultiSelectType();
            filterModel.ColName = header;

            switch (filterModel.ColName)
            {
                case "子链":
                    // Subchain text is matched only with LIKE on the Content field, through a
                    // free-text popup.
                    filterModel.DBField = "Content";
                    filterModel.IsOnlyLike = true;
                    popupForm = new FilterNameTextPopupForm(this.EMAdvanceSearchType, labelText, filterModel);
                    break;
                #region 状态
                case "审核状态":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();
                        m.Add("正常", ((int)MaterialStatus.NORMAL).ToString());
                        m.Add("审核中", ((int)MaterialStatus.VERIFY).ToString());
                        m.Add("审核未通过", ((int)MaterialStatus.FAIL).ToString());
                        // Local additions are matched by the status value "0".
                        m.Add("本地新增", "0");
                        filterModel.FieldMappings = m;
                        filterModel.DBField = Melrorix.Model.FieldName.STATUS;
                        popupForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                case "影子状态":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();
                        m.Add("(无)", "NULL");
                        m.Add("审核中", ((int)MaterialStatus.VERIFY).ToString());
                        m.Add("审核未通过", ((int)MaterialStatus.FAIL).ToString());
                        filterModel.FieldMappings = m;
                        popupForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                case "投放设备":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();
                        m.Add(ModelService.GetValue.DeviceTypeValue(ReportDevice.PC), ((int)ReportDevice.PC).ToString());
                        m.Add(ModelService.GetValue.DeviceTypeValue(ReportDevice.MOBILE), ((int)ReportDevice.MOBILE).ToString());
                        filterModel.FieldMappings = m;
                        filterModel.DBField = Melrorix.Model.FieldName.DEVICETYPE;
                        popupForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                case "子链类型":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();

                        // Each option maps to a comma-joined list of MaterialType numbers, so one
                        // choice matches two types. Long means LongSubchain or MixSubchain; short
                        // means SingleSubchain or ShortSubchain.
                        List<int> materialTypeList_long = new List<int>() { (int)MaterialType.LongSubchain, (int)MaterialType.MixSubchain };
                        List<int> materialTypeList_short = new List<int>() { (int)MaterialType.SingleSubchain, (int)MaterialType.ShortSubchain };

                        m.Add("长子链", string.Join(",", materialTypeList_long));
                        m.Add("短子链", string.Join(",", materialTypeList_short));
                        filterModel.FieldMappings = m;
                        filterModel.DBField = Melrorix.Model.FieldName.MATERIALTYPE;
                        popupForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                case "组合方式":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();

                        // Here the _long list holds the single-item types (LongSubchain,
                        // SingleSubchain) and the _short list the combined ones (MixSubchain,
                        // ShortSubchain), so this column splits the types differently from the one
                        // above.
                        List<int> materialTypeList_long = new List<int>() { (int)MaterialType.LongSubchain, (int)MaterialType.SingleSubchain };
                        List<int> materialTypeList_short = new List<int>() { (int)MaterialType.MixSubchain, (int)MaterialType.ShortSubchain };

                        m.Add("单条", string.Join(",", materialTypeList_long));
                        m.Add("组合", string.Join(",", materialTypeList_short));
                        filterModel.FieldMappings = m;
                        filterModel.DBField = Melrorix.Model.FieldName.MATERIALTYPE;
                        popupForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                case "启用/暂停":
                    {
                        Dictionary<string, string> m = new Dictionary<string, string>();
                        m.Add("启用", "0");
                        m.Add(SubchainPauseStatus.PAUSE, "1");
                        filterModel.FieldMappings = m;
                        filterModel.DBField = Melrorix.Model.FieldName.PAUSE;
                        // This is a single-select popup: enabled maps to 0 and paused to 1 on the
                        // pause field.
                        popupForm = new FilterSingleSelectPopupForm(this.EMAdvanceSearchType, labelText, filterModel, true);
                        break;
                    }
                #endregion
                #region 数据
                case "展示数":
                    filterModel.DBField = Melrorix.Model.FieldName.RIMPRESSION;
                    // Report columns use a range popup over the matching report field.
                    popupForm = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, labelText, filterModel, String.Empty);
                    break;
                case "点击数":
                    filterModel.DBField = Melrorix.Model.FieldName.RCLICK;
                    popupForm = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, labelText, filterModel, String.Empty);
                    break;
                case "消耗":
                    filterModel.DBField = Melrorix.Model.FieldName.RCOST;
                    popupForm = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, labelText, filterModel, String.Empty);
                    break;
                #endregion
            }
            return popupForm;
        }

        public override SearchCondition GetSearchCondition()
        {
            // Combines the search text and search mode from MelrorixContext with this list's order
            // columns and filters.
            SearchCondition condition = new SearchCondition();
            condition.IsExactSearch = this.IsExactSearch;
            condition.SearchText = MelrorixContext.SearchText;
            condition.SearchConType = MelrorixContext.SearchConType;
            condition.OrderColumnList = OrderColumns;
            condition.SearchFilters = SearchFilters;

            // As a side effect, the current filters are also stored in the static
            // SubchainBaseBusiness.CurrentFilters, so code reading that field sees the filters of
            // the latest search.
            SubchainBaseBusiness.CurrentFilters = SearchFilters.CurrentFilters;
            return condition;
        }

        public override void SetOrderColumnsAfterHeaderClick(string name, bool isAsc)
        {
            string newName = name.Replace("C_", "");
            // Whatever column is clicked, two order columns are appended, ISNEW then CpcPlanId,
            // both in the clicked direction.
            OrderColumns.Add(new Melrorix.Framework.Database.OrderColumn(Melrorix.Model.FieldName.ISNEW, isAsc));
            OrderColumns.Add(new Melrorix.Framework.Database.OrderColumn("CpcPlanId", isAsc));
        }

        private void ShowShadow()
        {
            // Nothing is shown when no UUIDs are selected.
            if (SelectedUUIDs == null || !SelectedUUIDs.Any())
                return;

            // Only the first entity returned for the selection is previewed; First throws if the
            // lookup returns none.
            var firstShadow = _business.GetListByUUIDs(DbKey, from m in SelectedUUIDs select m).First();
            List<long> shadowIds = new List<long>() { firstShadow.Id };

            var previewVM = IoC.Get<PreviewViewModel>();
            previewVM.Init(shadowIds);
            this.ShowDialog(previewVM);
        }




        #region 命名选项
        public override void RefreshChannelUI()
        {
        }
        #endregion
    }
}
