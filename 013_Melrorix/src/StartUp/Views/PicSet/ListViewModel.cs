/*
 * List page for picture-set materials, which edits, filters, copies and exports rows from a data
 * grid. The constructor hands the injected picture-set business object to both base business
 * properties and links a new EditViewModel back to this list. It also stores this instance in
 * MyApplication.C_PicSetView and subscribes it to the event aggregator. Inline grid edits save
 * through the business object using DbKey, which is read once at construction. The overrides build
 * filter popups per column header, search conditions, clipboard text and export data from the
 * selected UUIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;

using Melrorix.Windows.MyClass;
using Melrorix.Framework.Database;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Base;
using Melrorix.Windows;
using Melrorix.MyControl;

using Caliburn.Micro;
using Melrorix.StartUp.Views.MaterialStyle.PicSet;
using Melrorix.StartUp.Views.MaterialStyle;

namespace Melrorix.StartUp.Views.PicSet
{
    /// <summary>
    /// 图集列表页
    /// </summary>
    public class ListViewModel : BaseMaterialStyleListViewModel<PicSetModel>, ISingleInstance, IPicSetViewModel, IListViewModel
    {
        /// <summary>
        /// The one business instance used for every read and write on this page; the constructor
        /// also assigns it to the base class's material business properties.
        /// </summary>
        private IPicSetBusiness _business;

        public ListViewModel(IPicSetBusiness picSetBusiness)
        {
            _business = picSetBusiness;
            // The chained assignment gives MaterialBusiness and MaterialStyleBusiness the same
            // object, so base-class calls and this class's calls act on the same service.
            this.MaterialBusiness = this.MaterialStyleBusiness = _business;
            this.MaterialName = "图集";
            this.EditTabItem = EditTabItem.PicSet;
            this.MaterialType = MaterialType.PicSet;
            this.EMAdvanceSearchType = EMAdvanceSearchType.PicSet;
            // The edit panel is resolved from IoC and given a back-reference, so it can reach this
            // list.
            this.EditViewModel = IoC.Get<EditViewModel>();
            this.EditViewModel.ListViewModel = this;
            this.AdvanceAddFix = new MAddFix(AdvancedEditMaterialType.PicSet);
            this.AdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.PicSet);
            this.AdvanceTextReplace = new MTextReplace(AdvancedEditMaterialType.PicSet);

            // The key is read once here; every later business call in this class reuses it.
            DbKey = BAccount.GetDBKey();
            
            // Registering the instance in a static field lets other code reach this list page.
            MyApplication.C_PicSetView = this;
            EventAggregator.Subscribe(this);
        }
        

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 单实例操作

        public void BtnAddsClick()
        {
        }

        /// <summary>
        /// 删除图集影子
        /// </summary>
        public void BtnDeleteShadowClick()
        {
            // A null or empty selection returns before any dialog is shown.
            if ((this.SelectedUUIDs == null) || (this.SelectedUUIDs.Count == 0)) return;

            string info = "删除操作会将会删除所选范围内所有的新增物料，并对历史物料进行标记，下次上传时将服务器端物料进行删除。" +
                "确认要执行删除操作吗？";
            // Cancelling the confirmation leaves the data untouched.
            if (!this.ShowConfirmDialog("删除图集影子", info)) return;

            this._business.DeleteShadows(DbKey, this.SelectedUUIDs);

            // The selection is reloaded after deletion so the grid reflects the deleted shadows.
            this.LoadingSelected();
        }
        #endregion

        #region 通用事件处理

        /// <summary>
        /// 多选时刷新编辑界面
        /// </summary>
        public void HandleMultiSelection(object sender)
        {
            var dgList = (DataGrid)sender;
            // Cast expects every selected row to be a PicSetModel.
            var items = dgList.SelectedItems.Cast<PicSetModel>().ToList();
            // A single selection is not pushed to the edit panel from here; only selections of two
            // or more rows are.
            if (items.Count > 1)
            {
                this.EditViewModel.RefreshUI(items);
            }
        }

        /// <summary>
        /// 点击列表单元格编辑列属性
        /// </summary>
        public void EditImg_MouseUp(object sender, string propertyName)
        {
            // The sender must be an Image whose DataContext is the row model; anything else is
            // ignored.
            var img = sender as Image;
            if (img == null) return;
            var model = img.DataContext as PicSetModel;
            if (model == null) return;

            // 需要清空其他单元格的编辑状态
            model.ClearEditingTag(true);
            // PauseName only switches the row into pause-editing; the chosen value is saved later
            // by DGList_Cell_SelectionChanged. Other property names only clear the editing tags.
            if (propertyName == "PauseName")
            {
                model.IsEditingPause = true;
                return;
            }
            else if (propertyName == "BindType")
            {
                // BindType and Shadow act on the current selection rather than on the clicked
                // row's model.
                this.UpdateBindType();
                return;
            }
            else if (propertyName == "Shadow")
            {
                this.ShowShadow();
                return;
            }
        }

        /// <summary>
        /// 编辑列表-非下拉类单元格
        /// </summary>
        public void DGList_Cell_LostFocus(object sender,string propertyName)
        {
            TextBox txt = sender as TextBox;
            if (txt == null) return;
            PicSetModel model = txt.DataContext as PicSetModel;
            if (model == null) return;

            // The trimmed text is written back through the binding, so the save below stores the
            // normalised value.
            string modified = txt.Text.Trim().ReplaceSpace();
            // The text box and its source are only rewritten when normalisation changed the text.
            if (txt.Text != modified)
            {
                txt.Text = modified;
                var binding = txt.GetBindingExpression(TextBox.TextProperty);
                if (binding != null) binding.UpdateSource();
            }
            // Both model updates run before the save, so the entity written afterwards carries
            // their changes.
            model.UpdateTag();
            model.UpdateLocalState();
            this._business.Update(DbKey, model.Entity);

            #region 多选编辑状态更新
            // Once the save is done, the editing tag is cleared, then button state, tab error info
            // and the edit panel are refreshed, in that order.
            model.ClearEditingTag(true);
            UpdateButtonState();
            this.UpdateTabErrorInfo();
            this.EditViewModel.RefreshUI();
            #endregion
        }

        /// <summary>
        /// 编辑列表-下拉类单元格
        /// </summary>
        public void DGList_Cell_SelectionChanged(object sender,SelectionChangedEventArgs e,
            string propertyName)
        {
            ComboBox cbx = sender as ComboBox;
            // After this null check, the method returns unless an item is selected and the
            // dropdown is open, so selection changes made without the user opening the list do not
            // save.
            if (cbx == null) return;
            //// 操作过滤
            if (cbx.SelectedItem == null ||
                cbx.IsDropDownOpen != true) return;
            PicSetModel model = cbx.DataContext as PicSetModel;
            if (model == null) return;

            var selItem = cbx.SelectedItem as ComboBoxItem;
            if (selItem == null) return;
            // The label text decides the value: "暂停" stores pause as true, and any other label
            // stores false.
            string text = selItem.Content.ToString();

            if (propertyName == "PauseName")
            {
                bool pause = (text == "暂停");
                this._business.UpdatePause(DbKey, model.UUID, pause);
            }
            // The selection is reloaded whatever the property name, including names that made no
            // update.
            this.LoadingSelected();
        }

        /// <summary>
        /// 鼠标抬起时调用 HandleMultiSelection 方法处理多选
        /// </summary>
        public void DGList_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HandleMultiSelection(sender);
        }

        #endregion

        #region 重写方法 - Filter、Copy

        /// <summary>
        /// 新增图集向导
        /// </summary>
        public override void DoAdd()
        {
            // The add wizard is resolved from IoC, its effect selector is set to this material
            // type at channel level, and it is shown as a modal dialog.
            var model = IoC.Get<AddViewModel>();
            model.EffectSelectViewModel.Init(MaterialType, MaterialStyleGrpLevel.ChannelLevel);
            IoC.Get<IWindowManager>().ShowDialog(model);
        }

        public override void DoExport(string expFilePath)
        {
            // The Cast requires every entity that GetListByUUIDs returns to be a PicSetEntity.
            List<PicSetEntity> entityList = _business.GetListByUUIDs(DbKey, SelectedUUIDs.Select(m => m)).Cast<PicSetEntity>().ToList();
            MaterialStyleExport.Export(expFilePath, MaterialType, entityList);
        }

        /// <summary>
        /// 复制图集
        /// </summary>
        public override void DoCopy(StringBuilder clipboardText)
        {
            // The shared edit model's operation and tab are set before SetDataValue stores the
            // copied entities at the end.
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = (Melrorix.MyControl.MyControl.TabItem)EditTabItem.PicSet;
            var entitys = this._business.GetListByUUIDs(DbKey, this.SelectedUUIDs)
                .Cast<PicSetEntity>().ToList();
            var modelTrans = ModelTransFactory.GetModelTrans(this.MaterialType);
            foreach (var entity in entitys)
            {
                var model = (PicSetModel)modelTrans.TransEntityToModel(entity);
                #region 复制
                // Each picture adds two tab-separated cells, so row width grows with the picture
                // count. For example, two pictures give four picture cells, followed by five fixed
                // cells ending in CRLF.
                foreach (var item in entity.PicArray)
                {
                    clipboardText.Append(item.PicUrl + "\t");
                    clipboardText.Append(item.PicVisitUrl + "\t");
                }
                // Null Themes produce an empty cell; otherwise the themes are joined with commas
                // into one cell.
                clipboardText.Append((model.Themes == null ? string.Empty : string.Join(",", model.Themes)) + "\t");
                clipboardText.Append(model.DeviceTypeName + "\t");
                clipboardText.Append(model.PauseName + "\t");
                clipboardText.Append(model.StatusName + "\t");
                clipboardText.Append(model.ShadowStatusName + "\r\n");
                #endregion
            }

            // The copied entities are kept on the shared edit model alongside the clipboard text.
            MyApplication.EditModel.SetDataValue(entitys);
        }

        /// <summary>
        /// 生成对应的筛选菜单界面
        /// </summary>
        public override FilterPopupForm GenerateFilterForm(string header)
        {
            // Headers that match no case return null.
            FilterPopupForm filterPopup = null;
            string title = header + ":";
            FilterMultiSelectType type = new FilterMultiSelectType();
            type.ColName = header;
            switch (type.ColName)
            {
                // Both headers filter the Content field with a like-only text popup.
                case "图集":
                case "标签":
                    type.DBField = "Content";
                    type.IsOnlyLike = true;
                    filterPopup = new FilterNameTextPopupForm(this.EMAdvanceSearchType, title, type);
                    break;
                case "审核状态":
                    // Each entry maps a display label to the value stored in Status; for example,
                    // "本地新增" maps to "0".
                    var dicStatus = new Dictionary<string, string>();
                    dicStatus.Add("正常", "105");
                    dicStatus.Add("审核中", "106");
                    dicStatus.Add("审核未通过", "107");
                    dicStatus.Add("本地新增", "0");

                    type.FieldMappings = dicStatus;
                    type.DBField = "Status";
                    filterPopup = new FilterMultiSelectPopupForm(
                        this.EMAdvanceSearchType, title, type, true);
                    break;

                case "影子状态":
                    var dicShadow = new Dictionary<string, string>();
                    // "(无)" maps to the literal string "NULL", not to an empty value.
                    dicShadow.Add("(无)", "NULL");
                    dicShadow.Add("审核中", "106");
                    dicShadow.Add("审核未通过", "107");

                    type.FieldMappings = dicShadow;
                    filterPopup = new FilterMultiSelectPopupForm(
                        this.EMAdvanceSearchType, title, type, true);
                    break;
                case "投放设备":
                    var dicDevice = new Dictionary<string, string>();
                    // Labels come from GetValue and values are the enum's integers as strings.
                    dicDevice.Add(GetValue.DeviceTypeValue(ReportDevice.PC), ((int)ReportDevice.PC).ToString());
                    dicDevice.Add(GetValue.DeviceTypeValue(ReportDevice.Mobile), ((int)ReportDevice.Mobile).ToString());

                    type.FieldMappings = dicDevice;
                    type.DBField = "DeviceType";
                    filterPopup = new FilterMultiSelectPopupForm(
                        this.EMAdvanceSearchType, title, type, true);
                    break;
                case "启用/暂停":
                    // "启用" maps to "0" and "暂停" to "1", and the popup allows a single choice only.
                    var dicPause = new Dictionary<string, string>();
                    dicPause.Add("启用", "0");
                    dicPause.Add("暂停", "1");
                    type.FieldMappings = dicPause;
                    type.DBField = "Pause";
                    filterPopup = new Windows.MyControl.Filter.FilterSingleSelectPopupForm(
                        this.EMAdvanceSearchType, title, type, true);
                    break;
                case "展示数":
                    // The three report columns share one range popup and differ only in DBField.
                    type.DBField = "RImpression";
                    filterPopup = new Windows.MyControl.Filter.FilterReportRangePopupForm1(
                        this.EMAdvanceSearchType, title, type, "");
                    break;
                case "点击数":
                    type.DBField = "RClick";
                    filterPopup = new Windows.MyControl.Filter.FilterReportRangePopupForm1(
                        this.EMAdvanceSearchType, title, type, "");
                    break;
                case "消耗":
                    type.DBField = "RCost";
                    filterPopup = new Windows.MyControl.Filter.FilterReportRangePopupForm1(
                        this.EMAdvanceSearchType, title, type, "");
                    break;
            }
            return filterPopup;
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        public override SearchCondition GetSearchCondition()
        {
            SearchCondition sc = new SearchCondition();
            sc.IsExactSearch = this.IsExactSearch;
            sc.SearchText = this.MelrorixContext.SearchText;
            sc.SearchConType = this.MelrorixContext.SearchConType;

            sc.OrderColumnList = this.OrderColumns;
            sc.SearchFilters = this.SearchFilters;

            // The filters are also copied into a static field on PicSetBusiness each time a
            // condition is built, so that value is shared beyond this instance.
            PicSetBusiness.CurrentFilters = this.SearchFilters.CurrentFilters;

            return sc;
        }

        /// <summary>
        /// 自定义该列表数据对应附加的排序处理，由派生类的页面进行实现
        /// </summary>
        public override void SetOrderColumnsAfterHeaderClick(string name, bool isAsc)
        {
            var columnName = name.Replace("C_", "");
            // Two extra sort keys, IsNew and CpcPlanId, are appended, both in the clicked header's
            // direction.
            this.OrderColumns.Add(new OrderColumn("IsNew", isAsc));
            this.OrderColumns.Add(new OrderColumn("CpcPlanId", isAsc));
        }
        #endregion

        #region 方法

        /// <summary>
        /// 显示影子处理对话框
        /// </summary>
        private void ShowShadow()
        {
            // An empty selection passes this check but then yields no entity and returns below.
            if (this.SelectedUUIDs == null) return;

            // Only the first entity found for the selected UUIDs is previewed.
            var entity = this._business
                .GetListByUUIDs(this.DbKey, 
                this.SelectedUUIDs.Select(m => m)).FirstOrDefault();
            if (entity == null) return;

            // The preview is given the entity's numeric Id, not its UUID.
            var previewIds = new List<long>() { entity.Id };

            var dlgPreview = IoC.Get<PreviewViewModel>();
            dlgPreview.Init(previewIds);
            this.ShowDialog(dlgPreview);
        }

        /// <summary>
        /// 刷新通道
        /// </summary>
        public override void RefreshChannelUI()
        {

        }
        #endregion
    }
}
