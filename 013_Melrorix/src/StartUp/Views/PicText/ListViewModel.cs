/*
 * Backs the list view for 图文 materials. The constructor hands the injected business object to the
 * base list class, creates an edit panel view model that points back to this list, and registers
 * the instance in a static field and with the event aggregator. Grid handlers save inline edits
 * and pause changes through the business object under the account's DbKey, then refresh list,
 * buttons and edit panel. Overrides supply the add dialog, export, tab-separated copy, per-column
 * filter popups and the search condition, and the search condition also publishes the active
 * filters to a static on PicTextBusiness. Row operations work on SelectedUUIDs from the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Caliburn.Micro;
using Melrorix.Framework.Database;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Base;
using Melrorix.StartUp.Views.MaterialStyle.PicText;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyControl.Filter;
using ModelService = RENNOTIA.Model.ModelService;
using Melrorix.StartUp.Views.MaterialStyle;

namespace Melrorix.StartUp.Views.PicText
{
    public class ListViewModel : BaseMaterialStyleListViewModel<PicTextModel>, ISingleInstance, IPicTextViewModel, IListViewModel
    {
        private IPicTextBusiness _business;

        public ListViewModel(IPicTextBusiness picTextBussiness)
        {
            _business = picTextBussiness;
            // One business object serves both base-class slots and the calls in this class, so
            // every path reads and writes through the same data layer.
            MaterialBusiness = MaterialStyleBusiness = _business;

            MaterialName = "图文";

            EditTabItem = EditTabItem.图文编辑;
            MaterialType = MaterialType.图文;
            EMAdvanceSearchType = EMAdvanceSearchType.图文;

            EditViewModel = (EditViewModel)IoC.Get<EditViewModel>();
            EditViewModel.ListViewModel = this;

            AdvanceAddFix = new MAddFix(AdvancedEditMaterialType.图文);
            AdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.图文);
            AdvanceTextReplace = new MTextReplace(AdvancedEditMaterialType.图文);

            // Read once at construction. Every business call in this class passes this key, so the
            // list stays bound to the account active when it was created.
            DbKey = BAccount.GetDBKey();

            // Stored in a static on MyApplication and subscribed to the aggregator, so other code
            // can reach this instance and it receives published events.
            MyApplication.C_PicTextView = this;
            EventAggregator.Subscribe(this);
        }


        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void BtnAddsClick()
        {
            // Opens the multi-add dialog modally. Its effect selector is set up for this list's
            // MaterialType before the dialog is shown.
            var model = IoC.Get<AddsViewModel>();
            model.EffectSelectViewModel.Init(MaterialType, MaterialStyleGrpLevel.二级分类设置, null);
            IoC.Get<IWindowManager>().ShowDialog(model);
        }

        public void BtnDeleteShadowClick()
        {
            // An empty or null selection returns before any prompt. After confirmation, the
            // shadows of every selected UUID are deleted and the selection is reloaded.
            if(SelectedUUIDs == null || SelectedUUIDs.Count == 0) return;

            const string content = "删除操作会将会删除所选范围内所有的新增物料，并对历史物料进行标记，下次上传时将服务器端物料进行删除。确认要执行删除操作吗？";
            if (!ShowConfirmDialog("删除图文影子", content)) return;            
            _business.DeleteShadows(DbKey, SelectedUUIDs);
            LoadingSelected();
        }

        public void HandleMultiSelection(object sender)
        {
            DataGrid dataGrid = sender as DataGrid;
            var items = dataGrid.SelectedItems.Cast<PicTextModel>().ToList();
            // Only a selection of two or more rows is pushed to the edit panel. A single-row
            // selection leaves the panel as it is.
            if (items.Count > 1)
            {
                EditViewModel.RefreshUI(items);
            }
        }

        public void EditImg_MouseUp(object sender, string propertyName)
        {
            var image = sender as Image;
            if (image == null) return;
            PicTextModel model = image.DataContext as PicTextModel;
            if (model == null) return;
            // Editing tags are cleared before a new mode is entered. PauseName puts the row into
            // pause editing, BindType calls UpdateBindType with null, Shadow opens the shadow
            // preview, and any other name only clears the tags.
            model.ClearEditingTag(true);

            if (propertyName == "PauseName")
            {
                model.IsEditingPause = true;
            }
            else if (propertyName == "BindType")
            {
                UpdateBindType(null);
            }
            else if (propertyName == "Shadow")
            {
                ShowShadow();
            }
        }

        public void DGList_Cell_LostFocus(object sender, string propertyName)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null) return;
            PicTextModel picTextModel = textBox.DataContext as PicTextModel;
            if (picTextModel == null) return;
            // The tag and local state are updated before the save so the stored entity carries
            // them. The editing tag is cleared only after the write, and then buttons, tab errors
            // and the edit panel are refreshed.
            picTextModel.UpdateTag();
            picTextModel.UpdateLocalState();
            _business.Update(DbKey, picTextModel.Entity);
            picTextModel.ClearEditingTag(true);

            UpdateButtonState();
            UpdateTabErrorInfo();
            EditViewModel.RefreshUI();            
        }

        public void DGList_Cell_SelectionChanged(object sender, SelectionChangedEventArgs e, string propertyName)
        {
            ComboBox comboBox = sender as ComboBox;
            // The drop-down must be open, so only the user's pick is handled and not selection
            // changes that binding makes while rows load.
            if (comboBox == null || comboBox.SelectedItem == null || !comboBox.IsDropDownOpen)
            {
                return;
            }
            PicTextModel picTextModel = comboBox.DataContext as PicTextModel;
            if (picTextModel == null) return;

            var item = comboBox.SelectedItem as ComboBoxItem;
            if (item == null) return;
            string selectedState = item.Content.ToString();
            if (propertyName == "PauseName")
            {
                // Only the PauseName column writes anything. An item whose text is exactly "暂停"
                // pauses the row and any other text un-pauses it. Every column then reloads the
                // selection.
                bool isPause = selectedState == "暂停";
                _business.UpdatePause(DbKey, picTextModel.UUID, isPause);
            }

            LoadingSelected();
        }

        public void DGList_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HandleMultiSelection(sender);
        }

        #region override

        public override void DoAdd()
        {
            // Opens the two-step AddViewModel modally. That dialog initializes its selector again
            // with MaterialType.图文集 when its view attaches.
            var model = (AddViewModel)IoC.Get<AddViewModel>();
            model.EffectSelectViewModel.Init(MaterialType, MaterialStyleGrpLevel.二级分类设置, null);
            IoC.Get<IWindowManager>().ShowDialog(model);
        }

        public override void DoExport(string expFilePath)
        {
            // Entities are fetched again by selected UUID from the store, so the export holds the
            // saved data and not the grid's display values.
            List<PicTextEntity> entityList = _business.GetListByUUIDs(DbKey, SelectedUUIDs.Select(m => m)).Cast<PicTextEntity>().ToList();
            MaterialStyleExport.Export(expFilePath, MaterialType, entityList);
        }

        public override void DoCopy(StringBuilder clipboardText)
        {
            // Marks the shared edit model as a copy from the 图文编辑 tab, then stores the copied
            // entities on it as data.
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = (Melrorix.MyControl.MyControl.TabItem)EditTabItem.图文编辑;

            var list =_business.GetListByUUIDs(DbKey, SelectedUUIDs).Cast<PicTextEntity>().ToList();
            var iTrans = ModelTransFactory.GetModelTrans(MaterialType);
            foreach (var entity in list)
            {
                var model = (PicTextModel)iTrans.TransEntityToModel(entity);
                // Each picture adds three tab-ended fields (description, URL, visit URL), and four
                // status fields follow, the last ending in CRLF. An entity with 2 pictures yields
                // 6 + 4 = 10 fields on its line.
                foreach (PicTextPictureItem item in model.Entity.PicArray)
                {
                    clipboardText.Append(item.PicDesc + "\t");
                    clipboardText.Append(item.PicUrl + "\t");
                    clipboardText.Append(item.PicVisitUrl + "\t");
                }
                clipboardText.Append(model.DeviceTypeName + "\t");
                clipboardText.Append(model.PauseName + "\t");
                clipboardText.Append(model.StatusName + "\t");
                clipboardText.Append(model.ShadowStatusName + "\r\n");
            }
            MyApplication.EditModel.SetDataValue(list);
        }

        public override Melrorix.MyControl.FilterPopupForm GenerateFilterForm(string header)
        {
            Melrorix.MyControl.FilterPopupForm popup = null;
            string title = header + ":";
            var model = new FilterMultiSelectType();
            model.ColName = header;
            // The header text picks the filter. Any header not listed leaves popup null, so null
            // is returned.
            switch (model.ColName)
            {
                case "图文":
                    model.DBField = "Content";
                    model.IsOnlyLike = true;
                    
                    popup = new FilterNameTextPopupForm(this.EMAdvanceSearchType, title, model);
                    break;

                case "审核状态":
                    // Display labels map to stored Status values. Picking 审核中 and 本地新增 filters
                    // Status to "106" and "0".
                    var audits = new Dictionary<string, string>();
                    audits.Add("正常", "105");
                    audits.Add("审核中", "106");
                    audits.Add("审核未通过", "107");
                    audits.Add("本地新增", "0");
                    model.FieldMappings = audits;
                    model.DBField = "Status";
                    popup = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, title, model, true);
                    break;

                case "影子状态":
                    var shadow = new Dictionary<string, string>();
                    // This mapping sets no DBField, and the label (无) maps to the literal value
                    // "NULL".
                    shadow.Add("(无)", "NULL");
                    shadow.Add("审核中", "106");
                    shadow.Add("审核未通过", "107");
                    model.FieldMappings = shadow;
                    popup = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, title, model, true);
                    break;

                case "投放设备":
                    var deviceTypes = new Dictionary<string, string>();
                    // Labels come from ModelService display names, and values are each enum
                    // member's integer written as a string.
                    deviceTypes.Add(ModelService.GetValue.DeviceTypeValue(ReportDevice.计算机), ((int)ReportDevice.计算机).ToString());
                    deviceTypes.Add(ModelService.GetValue.DeviceTypeValue(ReportDevice.移动设备), ((int)ReportDevice.移动设备).ToString());
                    model.FieldMappings = deviceTypes;
                    model.DBField = "DeviceType";
                    popup = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, title, model, true);
                    break;

                case "启用/暂停":
                    var pauses = new Dictionary<string, string>();
                    pauses.Add("启用", "0");
                    pauses.Add("暂停", "1");
                    model.FieldMappings = pauses;
                    model.DBField = "Pause";
                    // Unlike the other status filters, this column allows a single choice only:
                    // "0" for 启用 or "1" for 暂停.
                    popup = new FilterSingleSelectPopupForm(this.EMAdvanceSearchType, title, model, true);
                    break;

                case "展示数":
                    // The three report columns share one range popup and differ only in the field
                    // filtered.
                    model.DBField = "RImpression";
                    popup = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, title, model);
                    break;

                case "点击数":
                    model.DBField = "RClick";
                    popup = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, title, model);
                    break;

                case "消耗":
                    model.DBField = "RCost";
                    popup = new FilterReportRangePopupForm1(this.EMAdvanceSearchType, title, model);
                    break;

            }

            return popup;
        }

        public override SearchCondition GetSearchCondition()
        {
            var sc = new SearchCondition();
            sc.IsExactSearch = IsExactSearch;
            sc.SearchText = MelrorixContext.SearchText;
            sc.SearchConType = MelrorixContext.SearchConType;
            sc.OrderColumnList = OrderColumns;
            sc.SearchFilters = SearchFilters;

            // Assigned on every call, so the static on PicTextBusiness always holds the filters of
            // the most recent search condition built here.
            PicTextBusiness.CurrentFilters = SearchFilters.CurrentFilters;
            return sc;
        }
        public override void SetOrderColumnsAfterHeaderClick(string name, bool isAsc)
        {
            // The "C_" prefix is stripped from the header name. The method then appends IsNew and
            // CpcPlanId, both in the clicked direction, after any columns already in OrderColumns.
            name = name.Replace("C_", "");

            OrderColumns.Add(new OrderColumn("IsNew", isAsc));
            OrderColumns.Add(new OrderColumn("CpcPlanId", isAsc));
        }

        #endregion
        /// <summary>
        /// 查看影子物料
        /// </summary>
        private void ShowShadow()
        {
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0) return;            
            // Only the first entity of the selection is previewed. Its Id goes to
            // PreviewViewModel.Init as a one-element list of long.
            var entities = _business.GetListByUUIDs(DbKey, SelectedUUIDs.Select(m => m)).First(); 
            var uuids = new List<long> { (long)entities.Id };

            var model = IoC.Get<PreviewViewModel>();
            model.Init(uuids);
            ShowDialog(model);
        }

        #region IPicTextView

        /// <summary>
        /// Empty override: this list has no channel UI to refresh.
        /// </summary>
        public override void RefreshChannelUI()
        {
        }

        #endregion
    }
}
