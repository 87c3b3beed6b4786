/*
 * Lets the user edit one or more selected picture-set materials at once. RefreshUI reads the
 * selected UUIDs from ListViewModel, loads and converts their entities into PicSetModel objects,
 * and merges them into one bound Model, showing the IDifferent placeholder wherever the selection
 * disagrees. The view's event handlers (text boxes, pause combo box, bind editor, picture upload)
 * apply each change to every model in _models. They save the changed entities through
 * IPicSetBusiness under the current account's DBKey and then call ListViewModel.LoadingSelected.
 * _models and _entities are shared by all handlers and are filled only by RefreshUI, so a
 * selection must be refreshed before any edit can apply.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Base;
using System.Windows;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Utility;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Model.Model;
using System;
using Microsoft.Win32;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Core.Models.ModelTrans;
using static Melrorix.StartUp.Core.Common;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Drawing;
using Melrorix.StartUp.Core.EffectBind;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Views.PicSet
{
    /// <summary>
    /// Batch editor for the picture-set materials currently selected in the list view; it is
    /// created with a log service and the picture-set business layer.
    /// </summary>
    public class EditViewModel : BaseViewModel, IEditViewModel
    {
        /// <summary>
        /// 实体表为大图时
        /// </summary>
        private Visibility isPicSetLong;
        /// <summary>
        /// IsPicSetShort reads and writes the field isPicSetLong, and IsPicSetLong uses the field
        /// isPicSetShort. The constructor sets both to Hidden, and ShowNullInfo sets both to
        /// Collapsed.
        /// </summary>
        public Visibility IsPicSetShort
        {
            get { return isPicSetLong; }
            set
            {
                isPicSetLong = value;
                NotifyOfPropertyChange(() => IsPicSetShort);
            }
        }

        /// <summary>
        /// 实体表为小图时
        /// </summary>
        private Visibility isPicSetShort;
        public Visibility IsPicSetLong
        {
            get { return isPicSetShort; }
            set
            {
                isPicSetShort = value;
                NotifyOfPropertyChange(() => IsPicSetLong);
            }
        }
        /// <summary>
        /// These are the two choices in the pause combo box; the chosen string is compared with
        /// each model's PauseName and passed to UpdatePause.
        /// </summary>
        public string[] PauseItems { get; set; } = new string[] { "启用", "暂停" };
        public bool PauseIsEnabled { get; set; }
        private PicSetModel subchainModel;

        public PicSetModel Model
        {
            get { return subchainModel; }
            set
            {
                subchainModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        /// <summary>
        /// The selection converted to models; GetModels rebuilds it on every RefreshUI and
        /// ShowNullInfo sets it to null, and every save handler iterates it.
        /// </summary>
        private List<PicSetModel> _models;

        /// <summary>
        /// A deferred projection of each selected model's Entity, taken over the list held when
        /// RefreshUI ran; it is used only by picture uploads.
        /// </summary>
        private IEnumerable<PicSetEntity> _entities;

        /// <summary>
        /// Placeholder for a merged field whose values differ across the selection;
        /// TextBox_LostFocus refuses to save a box that still holds it after MyTools.ReplaceSpace.
        /// </summary>
        private const string IDifferent = "<各异>";

        public IListViewModel ListViewModel
        {
            get;
            set;
        }

        public bool BindTypeIsEnabled
        {
            get { return bindTypeIsEnabled; }
            set
            {
                bindTypeIsEnabled = value;
                NotifyOfPropertyChange(() => BindTypeIsEnabled);
            }
        }
        public bool EditIsEnabled
        {
            get;
            set;
        }


        /// <summary>
        /// True when no text edit is pending; GotFocus and Enter clear it, and LostFocus sets it
        /// when the text is unchanged so that nothing is saved.
        /// </summary>
        private bool iEditOver = true;
        //当前正在编辑的文本
        private TextBox curEditingTextbox;
        //控件失去焦点前的文本
        private string _tempTxt = string.Empty;

        private ILogService _log;
        private IPicSetBusiness _business;

        public EditViewModel(ILogService log, IPicSetBusiness subchainBusiness)
        {
            _log = log;
            _business = subchainBusiness;
            this.IsPicSetShort = Visibility.Hidden;
            this.IsPicSetLong = Visibility.Hidden;
        }

        private bool bindTypeIsEnabled = true;
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        /// <summary>
        /// Upload limits: at most picSizeK KB, meaning 220 * 1024 = 225280 bytes, and exactly 330
        /// by 330 pixels.
        /// </summary>
        private int picSizeK = 220;

        private int imgHeight = 330;

        private int imgWidth = 330;

        public void TextBox_TextChanged(object sender)
        {
            TextBox change = (TextBox)sender;
        }
        /// <summary>
        /// Remembers the trimmed text on entry so LostFocus can tell whether the user actually
        /// changed it.
        /// </summary>
        public void TextBox_GotFocus(object sender)
        {
            iEditOver = false;
            TextBox item = sender as TextBox;
            if (item == null)
            {
                return;
            }
            _tempTxt = item.Text.Trim();
            curEditingTextbox = item;
        }

        /// <summary>
        /// Enter commits at once by running the lost-focus logic without waiting for the box to
        /// lose focus.
        /// </summary>
        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                iEditOver = false;
                TextBox_LostFocus(sender);
            }
        }

        /// <summary>
        /// The box's Tag names the field to change: "ThemesText", or "PicVisitUrl" followed by a
        /// slot number. For example, the Tag "PicVisitUrl2" with changed text leads Update to apply
        /// the text to slot 2 of every selected model.
        /// </summary>
        public void TextBox_LostFocus(object sender)
        {
            TextBox FFTxtBlk = sender as TextBox;
            if (_tempTxt.Equals(FFTxtBlk.Text.Trim()))
            {
                iEditOver = true;
            }

            // 正确的更新逻辑，在失去输入焦点的时候才需要批量更新。
            if (iEditOver)
            {
                return;
            }
            if (IDifferent.Equals(MyTools.ReplaceSpace(FFTxtBlk.Text.Trim())))
            {
                return;
            }
            string text = FFTxtBlk.Text.Trim();
            Update(FFTxtBlk.Tag.ToString(), text);

        }
        /// <summary>
        /// Ignores selection changes made while the drop-down is closed, so that setting the
        /// selection from the bound Model does not write to the database.
        /// </summary>
        public void Pause_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox item = sender as ComboBox;
            if (item == null || item.SelectedItem == null || !item.IsDropDownOpen)
            {
                return;
            }
            string selectContent = item.SelectedItem.ToString();
            DBKey dbKey = BAccount.GetDBKey();
            List<PicSetEntity> entities = new List<PicSetEntity>();
            // Models already in the chosen state are skipped. If none changed, the method returns
            // without saving or reloading the list.
            foreach (var model in _models)
            {
                if (model.PauseName == selectContent)
                {
                    continue;
                }
                model.UpdatePause(selectContent);
                model.UpdateTag();
                model.UpdateLocalState();
                entities.Add(model.Entity);
            }
            if (!entities.Any())
            {
                return;
            }
            _business.UpdateList(dbKey, entities);
            this.ListViewModel.LoadingSelected();
        }
        /// <summary>
        /// Opens the effect selector. Its callback builds a BindSetModel from the chosen binders
        /// and the selected UUIDs and shows a warning if CheckBindedSetCount fails; otherwise it
        /// saves the bindings for all selected entities with UpdateBindList.
        /// </summary>
        public void BindType_MouseUp(object sender)
        {
            if (_models == null || _models.Count() == 0)
            {
                return;
            }
            var effect = IoC.Get<EffectSelectorViewModel>();
            effect.SelecteEffectCallback = new DelegateIntStringsDisplayHandler(arg =>
            {
                var bindSetModel = new BindSetModel(
                        MaterialType.PicSet,
                        arg.Binders.Select(m => { return m.UUID; }),
                         _models.Select(m => { return m.UUID; }));
                string errorText;
                if (!bindSetModel.CheckBindedSetCount(arg.Binders, out errorText))
                {
                    ShowWarningMessage(errorText);
                    return;
                }
                var materialUUIds = _models.Select(m => { return m.Entity.UUID; });
                DBKey dbKey = BAccount.GetDBKey();
                _business.UpdateBindList(dbKey, materialUUIds, arg.Binders);
                this.ListViewModel.LoadingSelected();
                return;
            }
                );
            // Only a single selection that already has bindings opens the selector at that
            // binding's level with the existing target UUIDs. Every other case opens it at
            // HasCampaginHasUnit.
            if (_models.Count() == 1)
            {
                var firsetModel = _models.First();
                if (firsetModel.Entity.MaterialStyleGrpList != null
                    && firsetModel.Entity.MaterialStyleGrpList.Any())
                {
                    var level = firsetModel.Entity.MaterialStyleGrpList.First().Level;
                    var existBinderIds = firsetModel.Entity.MaterialStyleGrpList.Select(m => { return m.TargetUUID; });
                    effect.Init(MaterialType.PicSet, level, existBinderIds);
                }
                else
                {
                    effect.Init(MaterialType.PicSet, MaterialStyleGrpLevel.HasCampaginHasUnit);
                }
            }
            else
            {
                effect.Init(MaterialType.PicSet, MaterialStyleGrpLevel.HasCampaginHasUnit);
            }
            ShowDialog(effect);

        }
        /// <summary>
        /// The button's Tag holds the picture slot index. Any exception raised while checking,
        /// loading or saving, including a Tag that is not a number or an unreadable image, ends in
        /// the picture-format warning.
        /// </summary>
        public void BigPic_MouseUp(object sender)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog { Title = "上传文件" };
            openFileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // For example, a 230,000-byte file is larger than 225280 bytes and is rejected
                    // before the image is opened.
                    if (new FileInfo(openFileDialog.FileName).Length > picSizeK * 1024)
                    {
                        var warningMessage = String.Format("图片大小超过{0}k，请重新导入。", picSizeK);
                        ShowWarningMessage(warningMessage);
                        return;
                    }
                    // The using block disposes the Image, which Image.FromFile keeps locked until
                    // then, before Edit copies the file.
                    using (System.Drawing.Image imgFirst = System.Drawing.Image.FromFile(openFileDialog.FileName))
                    {
                        if (imgFirst.Height != imgHeight || imgFirst.Width != imgWidth)
                        {
                            var warningMessage = String.Format("图片不等于{0}*{1}，请重新导入。", imgWidth, imgHeight);
                            ShowWarningMessage(warningMessage);
                            return;
                        }
                    }
                    string imgSrc = openFileDialog.FileName;
                    var index = int.Parse(btn.Tag.ToString());
                    // The shown slot is updated first. Edit then copies the file and saves it into
                    // that slot of every selected entity, and the list reloads afterwards.
                    Model.GetPicItemModel(index).PicUrl = imgSrc;
                    Edit(_entities, index, "Pic", imgSrc);
                    this.ListViewModel.LoadingSelected();
                }
                catch (Exception)
                {
                    var warningMessage = String.Format("图片格式错误，请重新上传。"); 
                    ShowWarningMessage(warningMessage);
                }
            }
        }
        /// <summary>
        /// Clears the selection state and both picture-set visibility flags, and shows an empty
        /// Model.
        /// </summary>
        public void ShowNullInfo()
        {
            _models = null;
            Model = new PicSetModel();
            IsPicSetLong = Visibility.Collapsed;
            IsPicSetShort = Visibility.Collapsed;
        }

        /// <summary>
        /// The argument is checked only for being empty; the data shown always comes from
        /// ListViewModel's selection through the parameterless overload.
        /// </summary>
        public void RefreshUI(IEnumerable<BaseMaterialModel> models)
        {
            if (models == null || !models.Any())
            {
                ShowNullInfo();
            }
            RefreshUI();
        }
        /// <summary>
        /// Each merged field groups the selected models by that field: more than one group gives
        /// IDifferent, and a single group gives its value. For example, three models whose
        /// PauseName values are one of each pause choice form two groups, so Model.PauseName
        /// becomes IDifferent.
        /// </summary>
        public void RefreshUI()
        {
            GetModels();
            if (!_models.Any())
            {
                ShowNullInfo();
                return;
            }
            Model = new PicSetModel()
            {
                StatusName = IDifferent,
                MaterialTypeName = IDifferent,
                DeviceTypeName = IDifferent,
                BindTypeName = IDifferent
            };

            var ampDevices = _models.GroupBy(m => { return m.DeviceTypeName; });
            if (ampDevices.Count() > 1)
            {
                Model.DeviceTypeName = IDifferent;
            }
            else if (ampDevices != null && ampDevices.Any())
            {
                Model.DeviceTypeName = ampDevices.First().First().DeviceTypeName;
            }
            var statuss = _models.GroupBy(m => { return m.StatusName; });
            if (statuss.Count() > 1)
            {
                Model.StatusName = IDifferent;
            }
            else
            {
                Model.StatusName = statuss.First().First().StatusName;
            }

            var auditStatus = _models.GroupBy(m => { return m.PauseName; });
            if (auditStatus.Count() > 1)
            {
                Model.PauseName = IDifferent;
            }
            else
            {
                Model.PauseName = auditStatus.First().First().PauseName;
            }

            // The bind field shows "编辑" unless exactly one model is selected and it has a
            // non-empty BindTypeName.
            if (_models.Count() > 1)
            {
                Model.BindTypeName = "编辑";
            }
            else
            {
                if (string.IsNullOrEmpty(_models.First().BindTypeName))
                {
                    Model.BindTypeName = "编辑";
                }
                else
                {
                    Model.BindTypeName = _models.First().BindTypeName;
                }
            }

            // Captures the selected entities for Edit, so picture uploads apply to the selection
            // of the last refresh.
            this._entities = _models.Select(m => { return m.Entity; });

            var themesGroups = _models.GroupBy(m => { return m.ThemesText; });
            if (themesGroups.Count() > 1)
            {
                Model.ThemesText = IDifferent;
            }
            else
            {
                Model.ThemesText = themesGroups.First().First().ThemesText;
            }

            // now build visit url and picsets.
            LoadItem(_models.Select(m => { return m.Pic1; }), Model.Pic1);
            LoadItem(_models.Select(m => { return m.Pic2; }), Model.Pic2);
            LoadItem(_models.Select(m => { return m.Pic3; }), Model.Pic3);
        }

        /// <summary>
        /// Merges one picture slot across the selection. A differing visit URL shows IDifferent,
        /// while differing pictures set Pic to an empty string instead. The parameter _models hides
        /// the field of the same name.
        /// </summary>
        private void LoadItem(IEnumerable<PicSetPictureItemModel> _models, PicSetPictureItemModel itemModel)
        {
            var visitors = _models.GroupBy(m => { return m.PicVisitUrl; });
            if (visitors.Count() > 1)
            {
                itemModel.PicVisitUrl = IDifferent;
            }
            else
            {
                itemModel.PicVisitUrl = visitors.First().First().PicVisitUrl;
            }

            // build pic sets.
            var pics = _models.GroupBy(m => { return m.Pic; });
            if (pics.Count() > 1)
            {
                itemModel.Pic = "";
            }
            else
            {
                itemModel.Pic = pics.First().First().Pic;
            }
        }
        #region private
        /// <summary>
        /// Tags other than "ThemesText" or "PicVisitUrl&lt;n&gt;" save nothing. Each model's update
        /// method reports whether it changed anything, and only changed entities are sent to
        /// UpdateContent, followed by a list reload.
        /// </summary>
        private void Update(string type, string text)
        {
            var dbKey = BAccount.GetDBKey();
            List<PicSetEntity> entities = new List<PicSetEntity>();
            foreach (var model in _models)
            {
                var needSave = true;
                switch (type)
                {
                    case "ThemesText":
                        needSave = model.UpdateThemes(text);
                        break;
                    default:
                        needSave = false;
                        if (type.StartsWith("PicVisitUrl"))
                        {
                            var appIndex = int.Parse(type.Replace("PicVisitUrl", ""));
                            needSave = model.UpdateVisitUrl(text, appIndex);
                        }
                        break;
                }
                if (!needSave)
                {
                    continue;
                }
                entities.Add(model.Entity);
            }
            if (entities.Any())
            {
                _business.UpdateContent(dbKey, entities, null);
                this.ListViewModel.LoadingSelected();
            }
        }
        /// <summary>
        /// Only the type "Pic" changes data: the chosen file is copied into the account's image
        /// folder, and each entity's slot at index records the copy's path and MD5 hash and is
        /// marked Modified. Every entity that has the slot is then revalidated, and the whole
        /// sequence is saved. An empty sequence makes First throw, and any exception is shown as a
        /// warning.
        /// </summary>
        private void Edit(IEnumerable<PicSetEntity> entities,
            int index, string type, string text)
        {
            try
            {
                // _tempTxt is set to the source file path, and the copy steps below read it from
                // there.
                _tempTxt = text.Trim();
                var dbKey = BAccount.GetDBKey();
                var entity = entities.First();
                foreach (var ampEntity in entities)
                {
                    var item = ampEntity.GetPicItem(index);
                    if (item == null)
                    {
                        continue;
                    }
                    if (type.Equals("Pic"))
                    {
                        // The file is copied into a per-account folder under local application
                        // data and is named by its content hash followed by its original file name.
                        var sgAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\RalveDor\Attach\imgs\";
                        // The stored PicMd5 comes from the copied file at newPicPath, not from the
                        // source file.
                        string tempFilename = MyPicUtils.GetMD5HashFromFile(this._tempTxt) + "_" + Path.GetFileName(this._tempTxt);
                        string newPicPath = sgAppFolder + BAccount.CurrentAccount.AccountID + @"\" + tempFilename;
                        MyPicUtils.CopyPicWithMobileEnabled(_tempTxt, newPicPath);
                        string md5 = MyPicUtils.GetMD5HashFromFile(newPicPath);
                        item.Pic = newPicPath;
                        item.PicMd5 = md5;
                        item.PicTag = ColumnState.Modified;
                    }
                    //end if
                    var error = ModelService.PicSetValue.Validate(ampEntity, BAccount.CurrentAccount.domains, true);
                    // The validation result against the current account's domains becomes the
                    // entity's LocalState, so each saved entity carries its own check result.
                    ampEntity.LocalState = error;
                }
                //end foreach
                _business.UpdateContent(dbKey, entities, null);

            }
            catch (Exception ex)
            {
                ShowWarningMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Cast throws if the converter returns anything other than PicSetModel. ToList fixes the
        /// result so that the repeated grouping in RefreshUI does not rerun the query.
        /// </summary>
        private void GetModels()
        {
            List<string> uuids = ListViewModel.SelectedUUIDs;

            var dbKey = BAccount.GetDBKey();
            var ampEnities = _business.GetListByUUIDs(dbKey, uuids);
            IModelTrans transModel = ModelTransFactory.GetModelTrans(MaterialType.PicSet);
            var tmpModels = transModel.TransEntitiesToModels(ampEnities).Cast<PicSetModel>();

            _models = tmpModels.ToList();

        }
    }
}
