/*
 * Edits the shared fields of one or more selected subchain materials at once. RefreshUI reloads
 * the selection through the business layer using the list view model's SelectedUUIDs. It merges
 * every field across the records into SubchainModel and up to four item slots, showing "<各异>"
 * where records differ, and shows only the slots the material type uses. Textbox handlers keep the
 * text seen at focus and, on Enter or focus loss, write a changed value into every selected entity
 * through Edit before asking the list to reload. The pause combo box and the bind dialog apply
 * their choice to every selected record in bulk.
 */
using Caliburn.Micro;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.Subchain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melrorix.Framework;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;

namespace Melrorix.StartUp.Views.Subchain {
	/// <summary>
	/// View model for the edit panel; the item slots are created only in OnViewAttached, and
	/// RefreshUI and Edit write into them.
	/// </summary>
	public class EditViewModel : BaseViewModel, IEditViewModel
	{
	    /// <summary>
	    /// Merged header shown in the panel; fields where the selected records disagree hold the
	    /// "&lt;各异&gt;" marker.
	    /// </summary>
	    private SubchainModel subchainModel;

	    /// <summary>
	    /// Supplies SelectedUUIDs to GetModels and is reloaded after text and pause edits, so it
	    /// must be assigned before either path runs.
	    /// </summary>
	    public IListViewModel ListViewModel { get; set; }
	    public SubchainModel SubchainModel
	    {
	        get { return subchainModel; }
            set
            {
                subchainModel = value;
                this.NotifyOfPropertyChange(() => SubchainModel);
            }
        }
        /// <summary>
        /// Options of the pause combo box; the chosen string is compared with each model's
        /// PauseName and passed to ModifyPause.
        /// </summary>
        public string[] PauseItems { get; set; } = { "启用", "暂停" };
	    /// <summary>
	    /// Slot for item rank 101; slots 2 to 4 hold ranks 102 to 104, and each shows name, content
	    /// and URL merged across the selection.
	    /// </summary>
	    public SubchainItemModel SubchainItem1 {
	        get { return subchainItem1; }
	        set
	        {
	            subchainItem1 = value;
	            this.NotifyOfPropertyChange(() => SubchainItem1);
            }
	    }
	    public SubchainItemModel SubchainItem2 {
	        get { return subchainItem2; }
	        set
	        {
	            subchainItem2 = value;
	            this.NotifyOfPropertyChange(() => SubchainItem2);
	        }
        }
	    public SubchainItemModel SubchainItem3 {
	        get { return subchainItem3; }
	        set
	        {
	            subchainItem3 = value;
	            this.NotifyOfPropertyChange(() => SubchainItem3);
	        }
        }
	    public SubchainItemModel SubchainItem4 {
	        get { return subchainItem4; }
	        set
	        {
	            subchainItem4 = value;
	            this.NotifyOfPropertyChange(() => SubchainItem4);
	        }
        }
	    /// <summary>
	    /// Current selection as models; ShowNullInfo sets it to null, which makes the pause and
	    /// bind handlers return early.
	    /// </summary>
	    private List<SubchainModel> _subchainModels;
	    /// <summary>
	    /// Entities of the selection that Edit writes into; assigned only after RefreshUI finds a
	    /// single material type.
	    /// </summary>
	    private IEnumerable<SubchainEntity> _subchains;
        /// <summary>
        /// Marker for differing values; text left equal to it is not saved, and SetSubchainItem
        /// leaves any field holding it untouched.
        /// </summary>
        private const string IDifferent = "<各异>";

	    public System.Windows.Visibility SubchainLongVisibility {
	        get { return subchainLongVisibility; }
	        set {
	            subchainLongVisibility = value;
	            this.NotifyOfPropertyChange(() => SubchainLongVisibility);
            }
	    }
        public System.Windows.Visibility SubchainItem1Visiblity {
	        get { return subchainItem1Visiblity; }
	        set
	        {
	            subchainItem1Visiblity = value;
	            this.NotifyOfPropertyChange(() => SubchainItem1Visiblity);
            }
	    }
	    public System.Windows.Visibility SubchainItem2Visiblity {
	        get { return subchainItem2Visiblity; }
	        set {
	            subchainItem2Visiblity = value;
	            this.NotifyOfPropertyChange(() => SubchainItem2Visiblity);
	        }
        }
	    public System.Windows.Visibility SubchainItem3Visiblity {
	        get { return subchainItem3Visiblity; }
	        set {
	            subchainItem3Visiblity = value;
	            this.NotifyOfPropertyChange(() => SubchainItem3Visiblity);
	        }
	    }
	    public System.Windows.Visibility SubchainItem4Visiblity {
	        get { return subchainItem4Visiblity; }
	        set {
	            subchainItem4Visiblity = value;
	            this.NotifyOfPropertyChange(() => SubchainItem4Visiblity);
	        }
	    }
	    /// <summary>
	    /// Set to false when the selection spans several material types, so binding cannot be
	    /// edited for a mixed selection.
	    /// </summary>
	    public bool BindTypeIsEnabled {
	        get { return bindTypeIsEnabled; }
	        set {
	            bindTypeIsEnabled = value;
	            this.NotifyOfPropertyChange(() => BindTypeIsEnabled);
	        }
	    }
	    public bool IsGroup { get; set; }
	    public bool PauseIsEnabled { get; set; }
	    public bool EditIsEnabled { get; set; }

	    /// <summary>
	    /// True while no edit is pending; GotFocus clears it, and LostFocus sets it again after
	    /// saving or when the text is unchanged.
	    /// </summary>
	    private bool iEditOver = true;
	    /// <summary>
	    /// Text captured at focus; after a save it holds the normalized value Edit stored, which is
	    /// written back into the textbox.
	    /// </summary>
	    private string _tempTxt = string.Empty;
        TextBox curEditingTextbox;
	    private ILogService _log;
	    private ISubchainBusiness _subchainBusiness;

        public EditViewModel(ILogService log, ISubchainBusiness subchainBusiness)
        {
            _log = log;
            _subchainBusiness = subchainBusiness;
            // Starts in the empty state: no selection, a blank header and all item slots
            // collapsed.
            ShowNullInfo();
	    }
	    protected override void OnViewAttached(object view, object context) {
	        base.OnViewAttached(view, context);
	        // These ranks match SubchainItem.Rank values; Edit uses a slot's Rank to find the
	        // matching item in each entity.
	        SubchainItem1 = new SubchainItemModel { Rank = 101 };
	        SubchainItem2 = new SubchainItemModel { Rank = 102 };
            SubchainItem3 = new SubchainItemModel { Rank = 103 };
            SubchainItem4 = new SubchainItemModel { Rank = 104 };
	    }
		public void TextBox_TextChanged(object sender) {
        }
		/// <summary>
		/// Marks an edit as started and remembers the trimmed text, so LostFocus can tell whether
		/// anything changed.
		/// </summary>
		public void TextBox_GotFocus(object sender) {
            this.iEditOver = false;
            TextBox currentTextBox = sender as TextBox;
            if (currentTextBox == null) return;
            this._tempTxt = currentTextBox.Text.Trim();
            this.curEditingTextbox = currentTextBox;
		}
		/// <summary>
		/// Enter runs the save path at once; if the text still equals the remembered value,
		/// LostFocus turns iEditOver back on and saves nothing.
		/// </summary>
		public void TextBox_KeyDown(object sender , KeyEventArgs e) {
		    if (e.Key != Key.Return) return;
			this.iEditOver = false;
            TextBox_LostFocus(sender);
		}
	    /// <summary>
	    /// The textbox name must have at least three underscore-separated parts, the second naming
	    /// the field and the third the slot; for example a name such as a_URL_2 edits the URL of
	    /// SubchainItem2. Fewer parts make the index lookup throw.
	    /// </summary>
	    public void TextBox_LostFocus(object sender) {
            TextBox textbox = sender as TextBox;
		    // Unchanged text ends the edit without saving.
		    if (this._tempTxt.Equals(textbox.Text.Trim())) {
			    this.iEditOver = true;
		    }
            if (this.iEditOver) return;
            // The text is trimmed and passed through MyTools.ReplaceSpace before comparison and
            // storage.
            string updateData = MyTools.ReplaceSpace(textbox.Text.Trim());
	        // Leaving the marker in place means the user kept the differing values, so nothing is
	        // written.
	        if (IDifferent.Equals(updateData))
	        {
	            return;
	        }
            string[] strs = textbox.Name.Split('_');
	        string type = strs[1];
	        string rankStr = strs[2];
	        SubchainItemModel subchainItemModel;
            // Only slot numbers 1 to 4 are handled; any other suffix ends the handler without
            // saving.
            if (rankStr == "1") {
                subchainItemModel = this.subchainItem1;
            }
            else if (rankStr == "2") {
                subchainItemModel = this.subchainItem2;
            }
            else if (rankStr == "3") {
                subchainItemModel = this.subchainItem3;
            }
            else if (rankStr == "4") {
                subchainItemModel = this.subchainItem4;
            }
            else {
                return;
            }

	        // Edit replaces _tempTxt with the stored form, so the textbox then shows what was
	        // saved, for example a URL after GetFormatUrl.
	        Edit(_subchains, subchainItemModel, type, updateData);
            textbox.Text = _tempTxt;
            this.iEditOver = true;
            // Reloads the selected rows so the list reflects the saved content.
            this.ListViewModel.LoadingSelected();
        }

        /// <summary>
        /// Only reacts while the drop-down is open, so selection changes made while it is closed,
        /// such as those from binding, do not write. Records already in the chosen state are
        /// skipped; the rest get pause, tag and local state updated and are saved in one UpdateList
        /// call, and the list reloads only if at least one record changed.
        /// </summary>
        public void Pause_SelectionChanged(object sender, SelectionChangedEventArgs e)
	    {
	        ComboBox comboBox = sender as ComboBox;
	        if (comboBox == null || comboBox.SelectedItem == null || !comboBox.IsDropDownOpen || _subchainModels == null) return;
	        string selectValue = comboBox.SelectedItem.ToString();
	        DBKey user = BAccount.GetDBKey();
	        List<SubchainEntity> models = new List<SubchainEntity>();
	        foreach (var subchainModel in _subchainModels) {
	            if(subchainModel.PauseName == selectValue) continue;
                subchainModel.ModifyPause(selectValue);
                subchainModel.ModifyTag();
                subchainModel.ModifyLocalState();
	            models.Add(subchainModel.Entity);
	        }
	        if (models.Any()) {
	            _subchainBusiness.UpdateList(user, models);
	            ListViewModel.LoadingSelected();
	        }
	    }

	    /// <summary>
	    /// Opens the effect selector for the current selection. Its callback checks the binder
	    /// count through BindSetModel and either shows the error or saves the binders for every
	    /// selected UUID in one call.
	    /// </summary>
	    public void BindType_MouseUp(object sender)
	    {
	        if (_subchainModels == null || _subchainModels.Count() == 0) return;
	        EffectSelectorViewModel selectorViewModel = IoC.Get<EffectSelectorViewModel>();
            selectorViewModel.SelecteEffectCallback = arg =>
            {
                // Built from the first model's material type, the chosen binder UUIDs and the
                // selected model UUIDs.
                BindSetModel bindSetModel = new BindSetModel(this._subchainModels.First().MaterialType, arg.Binders.Select(m => m.UUID), this._subchainModels.Select(m => m.UUID));
                string errMsg;
                if (!bindSetModel.CheckBindedSetCount(arg.Binders, out errMsg))
                {
                    this.ShowWarningMessage(errMsg);
                }
                else
                {
                    IEnumerable<string> uuids2 = this._subchainModels.Select(m => m.Entity.UUID);
                    DBKey dbKey = BAccount.GetDBKey();
                    this._subchainBusiness.UpdateBindList(dbKey, uuids2, arg.Binders);
                    // Reloads through the ListViewModel resolved from IoC rather than the
                    // ListViewModel property.
                    IoC.Get<ListViewModel>().LoadingSelected();
                }
            };
            // A single selection that already has style groups opens the selector preset to the
            // level of its first group and its target UUIDs; any other selection starts at
            // material level with nothing preselected.
            if (_subchainModels.Count() == 1) {
	            SubchainModel subchainModel = _subchainModels.First();
	            if(subchainModel.Entity.MaterialStyleGrpList != null && subchainModel.Entity.MaterialStyleGrpList.Any()) {
	                MaterialStyleGrpLevel level = subchainModel.Entity.MaterialStyleGrpList.First().Level;
	                IEnumerable<string> uuids = subchainModel.Entity.MaterialStyleGrpList.Select(m => m.TargetUUID);
	                selectorViewModel.Init(SubchainModel.MaterialType, level, uuids);
	            } else {
	                selectorViewModel.Init(SubchainModel.MaterialType, MaterialStyleGrpLevel.Material, null);
	            }
	        } else {
                SubchainModel subchainModel = _subchainModels.First();
	            selectorViewModel.Init(subchainModel.MaterialType, MaterialStyleGrpLevel.Material, null);
	        }
	        // Shown only after Init, so the dialog opens with the level and preselection chosen
	        // above.
	        this.ShowDialog(selectorViewModel,null,null);
        }

        /// <summary>
        /// Resets to the empty state; SubchainLongVisibility and BindTypeIsEnabled keep their
        /// previous values.
        /// </summary>
        public void ShowNullInfo() {
            _subchainModels = null;
	        SubchainModel = new SubchainModel();
            SubchainItem1Visiblity = Visibility.Collapsed;
            SubchainItem2Visiblity = Visibility.Collapsed;
            SubchainItem3Visiblity = Visibility.Collapsed;
            SubchainItem4Visiblity = Visibility.Collapsed;
	    }
        /// <summary>
        /// The argument only decides whether to reset first; RefreshUI() always runs afterwards and
        /// reads the selection from ListViewModel.
        /// </summary>
        public void RefreshUI(IEnumerable<BaseMaterialModel> models)
        {
            if (models == null || !models.Any()) {
                this.ShowNullInfo();
            }
            this.RefreshUI();
        }
        /// <summary>
        /// Reloads the selection, merges header fields, and then picks visible slots and fills them
        /// according to the material type of the first model.
        /// </summary>
        public void RefreshUI()
        {
            GetModels();
            // Empty selection: fall back to the empty state and stop.
            if (!_subchainModels.Any()) //如果什么都没有，不显示
            {
                ShowNullInfo();
                
                return;
            }

            // Header starts with the marker in every merged name, and each name is replaced below
            // wherever the records agree.
            this.SubchainModel = new SubchainModel()
            {
                MaterialTypeName = IDifferent,
                ComposeTypeName = IDifferent,
                DeviceTypeName = IDifferent,
                BindTypeName = IDifferent,
            };
            this.BindTypeIsEnabled = true;

            //头设置
            var deviceTypeGroups = from m in _subchainModels
                    group m by m.DeviceTypeName into gp
                    select gp;
            // Grouping decides agreement: device names A, A and B form two groups and show the
            // marker, while A and A show A.
            if (deviceTypeGroups.Count() > 1)
            {
                this.SubchainModel.DeviceTypeName = IDifferent;
            }
            else
            {
                this.SubchainModel.DeviceTypeName = _subchainModels.First().DeviceTypeName;
            }
            //投放状态相同
            var pauseGroups = from m in _subchainModels
                     group m by m.PauseName into gp
                     select gp;
            // Pause state is merged the same way, so the combo box shows the marker when records
            // differ.
            if (pauseGroups.Count() > 1)
            {
                this.SubchainModel.PauseName = IDifferent;
            }
            else
            {
                this.SubchainModel.PauseName = _subchainModels.First().PauseName;
            }
            var composeTypeGroups = from m in _subchainModels
                     group m by m.ComposeTypeName into gp
                     select gp;
            if (composeTypeGroups.Count() > 1)
            {
                this.SubchainModel.ComposeTypeName = IDifferent;
            }
            else
            {
                this.SubchainModel.ComposeTypeName = _subchainModels.First().ComposeTypeName;
            }
            var materialTypeGroups = from m in _subchainModels
                     group m by m.MaterialType into gp
                     select gp;
            // Mixed material types hide all slots and disable binding, returning before the type
            // name, bind label and _subchains are set.
            if (materialTypeGroups.Count() > 1)
            {
                SubchainItem1Visiblity = Visibility.Collapsed;
                SubchainItem2Visiblity = Visibility.Collapsed;
                SubchainItem3Visiblity = Visibility.Collapsed;
                SubchainItem4Visiblity = Visibility.Collapsed;
                this.BindTypeIsEnabled = false;
                return;
            }
            
            // After the mixed case has returned only one group can remain, so the first model's
            // type name and type are copied.
            var typeGroupsForName = from m in _subchainModels
                     group m by m.MaterialType into gp
                     select gp;
            if (typeGroupsForName.Count() > 1)
            {
                this.SubchainModel.MaterialTypeName = IDifferent;
            }
            else
            {
                this.SubchainModel.MaterialTypeName = typeGroupsForName.First().First().MaterialTypeName;
                this.SubchainModel.MaterialType = typeGroupsForName.First().First().MaterialType;
            }
            // Several records always show "编辑" as the bind label; a single record shows its own
            // bind name, or "编辑" when that is empty.
            if (_subchainModels.Count() > 1)
            {
                this.SubchainModel.BindTypeName = "编辑";
            }
            else
            {
                this.SubchainModel.BindTypeName = _subchainModels.First().BindTypeName;
                if (string.IsNullOrEmpty(this.SubchainModel.BindTypeName))
                {
                    this.SubchainModel.BindTypeName = "编辑";
                }
            }
            // Entities that Edit and the slot loaders below work on.
            _subchains = _subchainModels.Select(m => m.Entity);

            MaterialType materialType = _subchainModels.First().MaterialType;
            // Long type uses one slot fed with each entity's first item regardless of rank; an
            // entity with no items makes First throw.
            if (materialType == MaterialType.Subchain_Long) //长句
            {
                this.SubchainItem1Visiblity = Visibility.Visible;
                this.SubchainItem2Visiblity = Visibility.Collapsed;
                this.SubchainItem3Visiblity = Visibility.Collapsed;
                this.SubchainItem4Visiblity = Visibility.Collapsed;
                this.SubchainLongVisibility = Visibility.Visible;
                LoadItemModel(SubchainItem1, _subchains.Select(m => m.SubchainItemList.First()));
            }
            else if (materialType == MaterialType.Subchain_Double) //两行
            {
                // Double type uses three slots for ranks 101 to 103.
                this.SubchainItem1Visiblity = Visibility.Visible;
                this.SubchainItem2Visiblity = Visibility.Visible;
                this.SubchainItem3Visiblity = Visibility.Visible;
                this.SubchainItem4Visiblity = Visibility.Collapsed;
                this.SubchainLongVisibility = Visibility.Visible;

                List<SubchainItem> items1 = new List<SubchainItem>();
                List<SubchainItem> items2 = new List<SubchainItem>();
                List<SubchainItem> items3 = new List<SubchainItem>();
                foreach (SubchainEntity subchainEntity in _subchains) {
                    for (int rank = 101; rank <= 103; rank++) {
                        // A missing rank gets a blank placeholder that is not added to the entity,
                        // so each list keeps one entry per entity; for example, two entities where
                        // only one has rank 102 compare a null name with a real one, and the slot
                        // shows the marker.
                        SubchainItem subchainItem = subchainEntity.SubchainItemList.FirstOrDefault(m=>m.Rank== rank) ?? new SubchainItem() { Rank = rank };
                        switch (rank) {
                            case 101:
                                items1.Add(subchainItem);
                                break;
                            case 102:
                                items2.Add(subchainItem);
                                break;
                            case 103:
                                items3.Add(subchainItem);
                                break;
                        }
                    }
                }
                LoadItemModel(SubchainItem1, items1);
                LoadItemModel(SubchainItem2, items2);
                LoadItemModel(SubchainItem3, items3);
            }
	        else if (materialType == MaterialType.Subchain_3_Txt) // 三行
	        {
                // Three-text type shows one slot fed with each entity's first item and hides the
                // long-line area.
                this.SubchainItem1Visiblity = Visibility.Visible;
                this.SubchainItem2Visiblity = Visibility.Collapsed;
                this.SubchainItem3Visiblity = Visibility.Collapsed;
                this.SubchainItem4Visiblity = Visibility.Collapsed;
                this.SubchainLongVisibility = Visibility.Collapsed;
                LoadItemModel(SubchainItem1, _subchains.Select(m => m.SubchainItemList.First()));
            }
            else if (materialType == MaterialType.Subchain_HYZT)  //行业直投
            {
                // HYZT type uses all four slots for ranks 101 to 104, filled the same way as the
                // double type.
                this.SubchainItem1Visiblity = Visibility.Visible;
                this.SubchainItem2Visiblity = Visibility.Visible;
                this.SubchainItem3Visiblity = Visibility.Visible;
                this.SubchainItem4Visiblity = Visibility.Visible;
                this.SubchainLongVisibility = Visibility.Collapsed;

                List<SubchainItem> items1 = new List<SubchainItem>();
                List<SubchainItem> items2 = new List<SubchainItem>();
                List<SubchainItem> items3 = new List<SubchainItem>();
                List<SubchainItem> items4 = new List<SubchainItem>();
                foreach (SubchainEntity subchainEntity in _subchains) {
                    for (int rank = 101; rank <= 104; rank++) {
                        SubchainItem subchainItem = subchainEntity.SubchainItemList.FirstOrDefault(m => m.Rank == rank) ?? new SubchainItem() { Rank = rank };
                        switch (rank) {
                            case 101:
                                items1.Add(subchainItem);
                                break;
                            case 102:
                                items2.Add(subchainItem);
                                break;
                            case 103:
                                items3.Add(subchainItem);
                                break;
                            case 104:
                                items4.Add(subchainItem);
                                break;
                        }
                    }
                }
                LoadItemModel(SubchainItem1, items1);
                LoadItemModel(SubchainItem2, items2);
                LoadItemModel(SubchainItem3, items3);
                LoadItemModel(SubchainItem4, items4);
            }
	    }
        /// <summary>
        /// Loads the selected entities and converts them with the Subchain_Double transformer for
        /// every material type, then casts the results to SubchainModel.
        /// </summary>
        private void GetModels()
        {
            List<string> uuids = this.ListViewModel.SelectedUUIDs;
            DBKey dbKey = BAccount.GetDBKey();
            IEnumerable<IMaterialEntity> models = _subchainBusiness.GetListByUUIDs(dbKey, uuids);
            this._subchainModels = ModelTransFactory.GetModelTrans(MaterialType.Subchain_Double).TransEntitiesToModels(models).Cast<SubchainModel>().ToList();
        }

	    private SubchainItemModel subchainItem1;
	    private SubchainItemModel subchainItem2;
	    private SubchainItemModel subchainItem3;
	    private SubchainItemModel subchainItem4;
	    private Visibility subchainLongVisibility;
	    private Visibility subchainItem1Visiblity;
	    private Visibility subchainItem2Visiblity;
	    private Visibility subchainItem3Visiblity;
	    private Visibility subchainItem4Visiblity;
	    private bool bindTypeIsEnabled;

	    /// <summary>
	    /// Stores the new text in the slot field named by type, then copies the slot into each
	    /// entity's item. Long entities use their first item; other types use the item with the
	    /// slot's rank. The list is re-sorted by rank, each entity is validated, and all are saved
	    /// with one UpdateContent call. An unknown type changes no field but still copies and saves
	    /// the slot's other values.
	    /// </summary>
	    public void Edit(IEnumerable<SubchainEntity> subchains, SubchainItemModel subchainItemModel, string type, string text)
	    {
	        if (type.Equals("Name")) {
	            _tempTxt = MyTools.ReplaceSpace(text.Trim());
	            subchainItemModel.ItemName = _tempTxt;
	        }
	        else if (type.Equals("Content")) {
	            _tempTxt = MyTools.ReplaceSpace(text.Trim());
	            subchainItemModel.ItemContent = _tempTxt;
	        }
	        else if (type.Equals("URL")) {
	            _tempTxt = MyTools.GetFormatUrl(MyTools.ReplaceSpace(text.Trim()));
                subchainItemModel.URL = _tempTxt;
	        }
	        DBKey user = BAccount.GetDBKey();
	        MaterialType materialType = subchains.First().MaterialType;
	        foreach (SubchainEntity item in subchains) {
	            // An entity without the matching item gets a new blank one appended, so every
	            // selected record ends up holding the edited value.
	            SubchainItem subchainItem = item.MaterialType == MaterialType.Subchain_Long ? item.SubchainItemList.FirstOrDefault() : item.SubchainItemList.FirstOrDefault(m => m.Rank == subchainItemModel.Rank);
	            if (subchainItem == null) {
	                subchainItem = new SubchainItem { Name = "", Content = "", URL = "" };
                    item.SubchainItemList.Add(subchainItem);
	            }
                // The item takes the slot's rank, so a Long entity's first item is set to 101.
                subchainItem.Rank = subchainItemModel.Rank;
	            SetSubchainItem(subchainItemModel, subchainItem);
                // Sorting keeps item order by rank after an item is appended.
                item.SubchainItemList = item.SubchainItemList.OrderBy(m => m.Rank).ToList();
                // Validation against the current account's domains yields an error code, which is
                // stored as the entity's local state.
                RENNOTIA.Model.MelrorixEnum.ErrorCode errorCode = RENNOTIA.Bll.ModelService.SubchainValue.Validate(item, RENNOTIA.Bll.BAccount.CurrentAccount.domains);
                item.LocalState = errorCode;
            }

            _subchainBusiness.UpdateContent(user, subchains);
        }

	    /// <summary>
	    /// Copies only fields that are not the marker, turning null into an empty string; a field
	    /// showing the marker keeps each entity's own value.
	    /// </summary>
	    private static void SetSubchainItem(SubchainItemModel subchainItemModel, SubchainItem subchainItem) {
	        if (subchainItemModel.ItemName != IDifferent) {
	            subchainItem.Name = subchainItemModel.ItemName ?? "";
	        }
            if (subchainItemModel.ItemContent != IDifferent) {
                subchainItem.Content = subchainItemModel.ItemContent ?? "";
            }
	        if (subchainItemModel.URL != IDifferent) {
	            subchainItem.URL = subchainItemModel.URL ?? "";
            }
	    }

        /// <summary>
        /// Merges one slot from parallel items: an empty sequence blanks every field; otherwise
        /// each field shows the shared value or the marker. For example, names a, a and b give two
        /// groups and the marker, while all-null names give an empty string.
        /// </summary>
        private void LoadItemModel(SubchainItemModel model, IEnumerable<SubchainItem> items) {
            if (items == null || items.Count() == 0) {
                model.ItemName = "";
                model.ItemContent = "";
                model.URL = "";
                return;
            }
            //名称
            var nameGroups = from m in items
                    group m by m.Name into gp
                    select gp;
            if (nameGroups.Count() > 1) {
                model.ItemName = IDifferent;
            }
            else {
                model.ItemName = nameGroups.First().First().Name ?? "";
            }
            //描述
            var contentGroups = from m in items
                     group m by m.Content into gp
                     select gp;
            if (contentGroups.Count() > 1) {
                model.ItemContent = IDifferent;
            }
            else {
                model.ItemContent = contentGroups.First().First().Content ?? "";
            }
            //URL
            var urlGroups = from m in items
                     group m by m.URL into gp
                     select gp;
            if (urlGroups.Count() > 1) {
                model.URL = IDifferent;
            }
            else {
                model.URL = urlGroups.First().First().URL ?? "";
            }
        }
    }
}
