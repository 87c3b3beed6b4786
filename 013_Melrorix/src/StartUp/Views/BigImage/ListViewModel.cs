/*
 * Drives the big-image material list by handing one IBigImageBusiness instance to the base class
 * as both MaterialBusiness and MaterialStyleBusiness. Toolbar, grid-cell and clipboard actions
 * then call that business with DbKey and the current SelectedUUIDs. Most actions that change data
 * end with LoadingSelected or Loading, so the view reloads from storage instead of patching rows
 * in place. The constructor gives the paired EditViewModel a back reference and stores this
 * instance in MyApplication.C_BigImageView. Copy and paste both go through the shared
 * MyApplication.EditModel, which holds the copied entities and the key they came from.
 */
using Caliburn.Micro;
using Melrorix.MyControl;
using static Melrorix.StartUp.Controls.MessageDialog;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Base;
using Melrorix.StartUp.Views.MaterialStyle.BigImage;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melrorix.StartUp.Views.MaterialStyle;

namespace Melrorix.StartUp.Views.BigImage
{

    /// <summary>
    /// Specializes the material-style list base for BigImageModel rows and supplies its overrides
    /// for add, export, copy, paste, filter forms and search conditions.
    /// </summary>
    public class ListViewModel : BaseMaterialStyleListViewModel<BigImageModel>, ISingleInstance, IBigImageViewModel, IListViewModel
    {
        /// <summary>
        /// Kept as the big-image interface because DeleteShadows, UpdatePause and GetListByUUIDs
        /// are called on it directly; the same object is also given to the base through the two
        /// business properties below.
        /// </summary>
        private IBigImageBusiness _business;
        public ListViewModel(IBigImageBusiness bigImageBusiness)
        {
            this._business = bigImageBusiness;
            this.MaterialBusiness = _business;
            this.MaterialStyleBusiness = _business;
            this.MaterialName = "大图";
            this.EditTabItem = EditTabItem.BigImage;
            this.MaterialType = MaterialType.BigImage;
            this.EMAdvanceSearchType = EMAdvanceSearchType.BigPic;

            // The edit panel is taken from the container and given a back reference to this list;
            // HandleMultiSelection later pushes multi-row selections into it.
            this.EditViewModel = Caliburn.Micro.IoC.Get<EditViewModel>();
            EditViewModel.ListViewModel = this;

            AdvanceAddFix = new MAddFix(AdvancedEditMaterialType.MBigpic);
            AdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.MBigpic);
            AdvanceTextReplace = new MTextReplace(AdvancedEditMaterialType.MBigpic);

            // DbKey is read once here, so every business call in this class uses the account key
            // that was current at construction.
            DbKey = BAccount.GetDBKey();

            MyApplication.C_BigImageView = this;

            // Subscribing comes last, so any message delivered to this instance finds the
            // business, edit panel and key already set.
            EventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }


        #region
        /// <summary>
        /// 工具栏点击事件处理
        /// </summary>


        public void BtnAddsClick()
        {
            // A new add-many dialog is resolved, and its effect selector is initialised for this
            // material type at the models level before the modal dialog opens.
            AddsViewModel viewModel = Caliburn.Micro.IoC.Get<AddsViewModel>();
            viewModel.EffectSelectViewModel.Init(MaterialType, MaterialStyleGrpLevel.models);
            IoC.Get<IWindowManager>().ShowDialog(viewModel);
           
        }      

        /// <summary>
        /// 删除影子按钮事件处理
        /// </summary>
        public void BtnDeleteShadowClick()
        {
            // With nothing selected the method returns before the confirmation dialog is shown.
            if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
            {
                return;
            }

            var msg = "删除操作会将会删除所选范围内所有的新增物料，并对历史物料进行标记，下次上传时将服务器端物料进行删除。确认要执行删除操作吗？";
            if (!ShowConfirmDialog("删除大图影子", msg))
            {
                return;
            }
            // One call deletes shadows for all selected UUIDs, and LoadingSelected then refreshes
            // the view.
            _business.DeleteShadows(DbKey, SelectedUUIDs);
            LoadingSelected();
        }
        #endregion


        #region
        /// <summary>
        /// 重写DataGrid相关的事件处理
        /// </summary>

        /// <summary>
        /// 多选模式下，处理显示Themes和调价系数
        /// </summary>
        /// <param name="sender"></param>
        public void HandleMultiSelection(object sender)
        {
            // Cast throws InvalidCastException if any selected item is not a BigImageModel; with
            // zero or one row selected, nothing is sent to the edit panel.
            var selectedProducts = ((DataGrid)(sender)).SelectedItems.Cast<BigImageModel>().ToList();
            if (selectedProducts.Count > 1)
            {
                EditViewModel.RefreshUI(selectedProducts);
            }
        }

        public void EditImg_MouseUp(object sender, string propertyName)
        {
            var img = sender as Image;
            
            if (img == null) return;
            
            var bigImg = img.DataContext as BigImageModel;
            
            if (bigImg == null) return;

            // ClearEditingTag(true) runs for every property name, including names the switch below
            // does not handle.
            bigImg.ClearEditingTag(true);

            switch (propertyName)
            {
                case "PauseName":
                    bigImg.IsEditingPause = true;
                    break;
                case "BindType":
                    UpdateBindType(null);
                    break;
                // ShowShadow works from SelectedUUIDs, not from the clicked row, so it previews
                // the first selected entity.
                case "Shadow":
                    ShowShadow();
                    break;
            }

        }
  

        public void DGList_Cell_SelectionChanged(object sender, SelectionChangedEventArgs e, string propertyName)
        {
            var comboBox = sender as ComboBox;
            // The IsDropDownOpen check drops selection changes that happen while the list is
            // closed, such as those made by binding, so only a pick from the open list writes to
            // storage.
            if (comboBox == null || comboBox.SelectedItem == null || !comboBox.IsDropDownOpen) return;
            
            var bigImg = comboBox.DataContext as BigImageModel;
            if (bigImg == null) return;
            
            var item = comboBox.SelectedItem as ComboBoxItem;
            if (item == null) return;
            
            string txt = item.Content.ToString();

            if (propertyName == "PauseName")
            {
                // Any text other than the pause label counts as enabled, so choosing the other
                // item writes false.
                var pauseVal = txt == "暂停";
                _business.UpdatePause(DbKey, bigImg.UUID, pauseVal);
            }

            // The reload runs for every property name, even ones that write nothing.
            LoadingSelected();
        }

        public void DGList_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HandleMultiSelection(sender);
        }
        #endregion

        public override void DoAdd()
        {
            AddViewModel viewModel = Caliburn.Micro.IoC.Get<AddViewModel>();
            viewModel.EffectSelectViewModel.Init(MaterialType, MaterialStyleGrpLevel.models);
            IoC.Get<IWindowManager>().ShowDialog(viewModel);
        }

        public override void DoExport(string expFilePath)
        {
            // Cast throws if any returned entity is not a BigImageEntity.
            List<BigImageEntity> entityList = _business.GetListByUUIDs(DbKey, SelectedUUIDs.Select(m => m)).Cast<BigImageEntity>().ToList();
            MaterialStyleExport.Export(expFilePath, MaterialType, entityList);
        }

        public override void DoCopy(StringBuilder clipboardText)
        {
            // The shared edit model is tagged as a copy from the big-image tab before its data is
            // set at the end of this method.
            MyApplication.EditModel.OperateType = OperateType.Copy;
            MyApplication.EditModel.EditType = (Melrorix.MyControl.MyControl.TabItem)EditTabItem.BigImage;

            List<BigImageEntity> copyEntitys = _business.GetListByUUIDs(DbKey, SelectedUUIDs).Cast<BigImageEntity>().ToList();
            var modelTrans = ModelTransFactory.GetModelTrans(MaterialType);
            // Each entity becomes one tab-separated line of seven fields ending in CRLF, and a
            // null theme list gives an empty field. For example, two selected rows give two lines
            // with six tabs each.
            foreach (BigImageEntity item in copyEntitys)
            {
                BigImageModel model = (BigImageModel)modelTrans.TransEntityToModel(item);
                clipboardText.Append(model.BigPic + "\t");
                clipboardText.Append(model.PicVisitUrl + "\t");
                clipboardText.Append((model.Themes == null ? string.Empty : string.Join(",", model.Themes)) + "\t");
                clipboardText.Append(model.DeviceTypeName + "\t");
                clipboardText.Append(model.PauseName + "\t");
                clipboardText.Append(model.StatusName + "\t");
                clipboardText.Append(model.ShadowStatusName + "\r\n");
            }
            // The entities themselves, not the clipboard text, are stored in the edit model for
            // pasting.
            MyApplication.EditModel.SetDataValue(copyEntitys);
        }

        public override FilterPopupForm GenerateFilterForm(string header)
        {
            // A header that matches no case leaves this null, so the caller gets null for that
            // column.
            FilterPopupForm filterForm = null;
            var title = header + ":";
            var fms = new FilterMultiSelectType();
            fms.ColName = header;
            switch (fms.ColName)
            {
                // These three headers share one text filter on the Content field that only does
                // like-matching.
                case "URL":
                case "大图":
                case "标签":
                    fms.DBField = "Content";
                    fms.IsOnlyLike = true;
                    filterForm = new FilterNameTextPopupForm(this.EMAdvanceSearchType, title, fms);
                    break;

                case "启用/暂停":
                    var pauseMappings = new Dictionary<string, string>();
                    // Each label maps to the string value stored in the Pause field.
                    pauseMappings.Add("启用", "0");
                    pauseMappings.Add("暂停", "1");
                    fms.FieldMappings = pauseMappings;
                    fms.DBField = "Pause";
                    filterForm = new FilterSingleSelectPopupForm(this.EMAdvanceSearchType, title, fms, true);
                    break;

                case "审核状态":
                    var statusMappings = new Dictionary<string, string>();
                    // Each status label maps to the string value stored in the Status field;
                    // multi-select lets several statuses combine.
                    statusMappings.Add("正常", "105");
                    statusMappings.Add("审核中", "106");
                    statusMappings.Add("审核未通过", "107");
                    statusMappings.Add("本地新增", "0");
                    fms.FieldMappings = statusMappings;
                    fms.DBField = "Status";
                    filterForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, title, fms, true);
                    break;
                case "影子状态":
                    var shadowStatusMappings = new Dictionary<string, string>();
                    // The none label maps to the literal NULL instead of a status value.
                    shadowStatusMappings.Add("(无)", "NULL");
                    shadowStatusMappings.Add("审核中", "106");
                    shadowStatusMappings.Add("审核未通过", "107");
                    fms.FieldMappings = shadowStatusMappings;
                    fms.DBField = "ShadowStatus";
                    filterForm = new FilterMultiSelectPopupForm(this.EMAdvanceSearchType, title, fms, true);
                    break;
            }

            return filterForm;
        }


        public override SearchCondition GetSearchCondition()
        {
            SearchCondition cond = new SearchCondition();
            cond.IsExactSearch = this.IsExactSearch;
            cond.SearchText = MelrorixContext.SearchText;
            cond.SearchConType = MelrorixContext.SearchConType; //搜索的模块
            cond.OrderColumnList = OrderColumns;

            cond.SearchFilters = SearchFilters;
            // The filters are also copied into a static member of BigImageBusiness, which is
            // shared state that is overwritten on every call.
            BigImageBusiness.CurrentFilters = SearchFilters.CurrentFilters;

            return cond;
        }

        public override void SetOrderColumnsAfterHeaderClick(string name,bool isAsc)
        {
            name = name.Replace("C_", "");
            OrderColumns.Add(new Melrorix.Framework.Database.OrderColumn("IsNew", isAsc));
            OrderColumns.Add(new Melrorix.Framework.Database.OrderColumn("CpcPlanId", isAsc)); 
        }

        public override void DoPaste()
        {
            // Paste stops when nothing was copied, or when the current account is PC and the copy
            // came from a mobile key; every other combination continues.
            if (MyApplication.EditModel.IsEmpty || (BAccount.CurrentAdType == MelrorixAdTypes.PC && MyApplication.EditModel.FromDBKey.AdType == MelrorixAdTypes.Mobile))
            {
                return;
            }
            MyApplication.EditModel.myStateMessage = "粘贴" + this.MaterialName;

            // Paste receives the current selection, which may be empty.
            List<BigImageEntity> addEntitys = _business.GetListByUUIDs(DbKey, SelectedUUIDs).Cast<BigImageEntity>().ToList();

            MyApplication.EditModel.Paste(addEntitys, MaterialType);
            // After a paste the whole list reloads, not just the selection, and the tab error info
            // is recomputed.
            Loading();
            UpdateTabErrorInfo();
        }

       

        private void ShowShadow()
        {
            if (SelectedUUIDs ==null || SelectedUUIDs.Count == 0) return ;
            // Only the first selected entity is previewed.
            var entity = _business.GetListByUUIDs(DbKey,SelectedUUIDs.Select(m=>m)).First();
            // The preview is initialised with only that entity's Id.
            long[] ids = new long[] { entity.Id };
            PreviewViewModel viewModel = Caliburn.Micro.IoC.Get<PreviewViewModel>();
            viewModel.Init(ids);
            ShowDialog(viewModel);
        }

        /// <summary>
        /// Empty override, so a channel refresh does nothing for big images.
        /// </summary>
        public override void RefreshChannelUI()
        {
        }


    }
}
