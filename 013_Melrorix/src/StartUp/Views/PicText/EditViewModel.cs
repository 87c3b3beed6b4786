/*
 * Backs the edit panel for the picture-text materials selected in the list view. RefreshUI loads
 * the selected entities by UUID, converts them to PicTextModel objects and folds them into one
 * display Model, where a field that differs between items shows the IDifferent placeholder. UI
 * handlers then write a changed value to every selected entity at once. Text boxes and the image
 * button go through Edit, while the pause combo and the bind dialog save through their own
 * business calls. After each save ListViewModel.LoadingSelected is called, and _models and
 * _entities carry the current selection from a refresh to the edits that follow it.
 */
using Autofac;
using Microsoft.Win32;
using Melrorix.Framework;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Editor;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Drawing;
using System.IO;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Views.PicText
{
    public class EditViewModel : BaseViewModel, IEditViewModel
    {
        private Visibility isPicTextLong;
        private Visibility isPicTextShort;
        /// <summary>
        /// True when no text-box edit is pending. GotFocus clears it and LostFocus sets it back
        /// after saving, so a second LostFocus after an Enter-triggered save returns early instead
        /// of saving twice.
        /// </summary>
        private bool iEditOver = true;
        private PicTextModel subchainModel;

        /// <summary>
        /// Null after ShowNullInfo, otherwise the list loaded by GetModels.
        /// </summary>
        private List<PicTextModel> _models;
        /// <summary>
        /// Deferred projection set in RefreshUI; each enumeration re-reads every model's Entity.
        /// </summary>
        private IEnumerable<PicTextEntity> _entities;
        /// <summary>
        /// Placeholder shown in the merged Model when selected items hold different values;
        /// LostFocus never saves a box whose text is this placeholder.
        /// </summary>
        private const string IDifferent = "<各异>";
        /// <summary>
        /// Text of the focused box when it gained focus; after Edit it holds the normalized saved
        /// value, which LostFocus writes back to the box.
        /// </summary>
        private string _tempTxt = string.Empty;
        private TextBox curEditingTextbox;
        private ILogService _log;
        private IPicTextBusiness _business;

        private bool bindTypeIsEnabled = true;

        public IListViewModel ListViewModel { get; set; }

        public PicTextModel Model
        {
            get { return subchainModel; }
            set
            {
                subchainModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        /// <summary>
        /// Stored in the isPicTextLong field, while IsPicTextLong uses isPicTextShort; code in this
        /// class only goes through the properties.
        /// </summary>
        public Visibility IsPicTextShort
        {
            get { return isPicTextLong; }
            set
            {
                isPicTextLong = value;
                NotifyOfPropertyChange(() => IsPicTextShort);
            }
        }

        public Visibility IsPicTextLong
        {
            get { return isPicTextShort; }
            set
            {
                isPicTextShort = value;
                NotifyOfPropertyChange(() => IsPicTextLong);
            }
        }

        /// <summary>
        /// The two pause states offered by the combo; Pause_SelectionChanged compares the chosen
        /// string directly with each model's PauseName.
        /// </summary>
        public string[] PauseItems { get; set; } = { "启用", "暂停" };

        public bool PauseIsEnabled { get; set; }
        public bool BindTypeIsEnabled
        {
            get { return bindTypeIsEnabled; }
            set
            {
                bindTypeIsEnabled = value;
                NotifyOfPropertyChange(() => BindTypeIsEnabled);
            }
        }
        public bool EditIsEnabled { get; set; }

        public EditViewModel(ILogService log, IPicTextBusiness subchainBusiness)
        {
            _log = log;
            _business = subchainBusiness;
            // Hidden keeps the layout space of both sections, whereas ShowNullInfo uses Collapsed.
            IsPicTextShort = Visibility.Hidden;
            IsPicTextLong = Visibility.Hidden;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region UI事件响应函数

        public void TextBox_TextChanged(object sender)
        {
            var box = (TextBox) sender;
        }

        public void TextBox_GotFocus(object sender)
        {
            iEditOver = false;
            var box = sender as TextBox;
            if (box == null)
            {
                return;
            }
            // The trimmed starting text lets LostFocus tell whether anything changed.
            _tempTxt = box.Text.Trim();
            curEditingTextbox = box;
        }

        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter saves at once through LostFocus. iEditOver is reset first so that save is not
            // skipped, and LostFocus leaves it true so the real focus loss afterwards does
            // nothing.
            if (e.Key == Key.Return)
            {
                iEditOver = false;
                TextBox_LostFocus(sender);
            }
        }

        public void TextBox_LostFocus(object sender)
        {
            var box = sender as TextBox;
            // An unchanged text counts as a finished edit and saves nothing.
            if (_tempTxt.Equals(box.Text.Trim()))
            {
                iEditOver = true;
            }
            if (iEditOver)
            {
                return;
            }
            // The merged placeholder is never saved; spaces are removed first so a spaced-out
            // placeholder still matches.
            if (IDifferent.Equals(MyTools.ReplaceSpace(box.Text.Trim())))
            {
                return;
            }

            var newTxt = box.Text.Trim();
            // Tag holds the picture slot number and Name is the column name plus one trailing
            // character, e.g. a box named PicDesc2 with Tag 2 edits PicDesc of slot 2.
            var index = int.Parse(box.Tag.ToString());

            var columnName = box.Name.Substring(0, box.Name.Length - 1);

            Edit(_entities, index, columnName, newTxt);
            // Edit has put the normalized value into _tempTxt, so the box shows what was saved,
            // such as the formatted URL.
            box.Text = _tempTxt;

            iEditOver = true;
            ListViewModel.LoadingSelected();
        }

        public void Pause_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var c = sender as ComboBox;
            // Only selections made with the drop-down open are handled, so changes made while it
            // is closed, such as by data binding, write nothing.
            if (c == null || c.SelectedItem == null || !c.IsDropDownOpen)
            {
                return;
            }
            var selecteItem = c.SelectedItem.ToString();
            var dbKey = BAccount.GetDBKey();
            List<PicTextEntity> entities = new List<PicTextEntity>();
            foreach (var pmodel in _models)
            {
                // Models already in the chosen state are skipped, and nothing is saved or reloaded
                // when none changed.
                if (pmodel.PauseName == selecteItem)
                {
                    continue;
                }
                pmodel.ModifyPause(selecteItem);
                pmodel.ModifyTag();
                pmodel.ModifyLocalState();
                entities.Add(pmodel.Entity);
            }
            if (entities.Any())
            {
                _business.UpdateList(dbKey, entities);

                ListViewModel.LoadingSelected();
            }
        }

        public void BindType_MouseUp(object sender)
        {
            if (_models == null || _models.Count() == 0)
            {
                return;
            }
            var selector = Caliburn.Micro.IoC.Get<EffectSelectorViewModel>();
            // The selector is limited to LGRP3 level groups; the callback below runs once binders
            // are picked.
            selector.SetAvailableLevels(new[] { MaterialStyleGrpLevel.LGRP3 });
            selector.SelecteEffectCallback = arg =>
            {
                // Built inside the callback, so it reads _models as it is when the pick is
                // confirmed.
                var uuids = _models.Select(m => m.Entity.UUID);
                var bindSetModel = new Core.EffectBind.BindSetModel(MaterialType.PicText, arg.Binders.Select(m => m.UUID), uuids);
                string errorMsg;
                // When the binder count check fails, the warning is shown and nothing is saved.
                if (!bindSetModel.CheckBindedSetCount(arg.Binders, out errorMsg))
                {
                    ShowWarningMessage(errorMsg);
                    return;
                }

                var dbKey = BAccount.GetDBKey();
                _business.UpdateBindList(dbKey, uuids, arg.Binders);
                ListViewModel.LoadingSelected();
            };
            // Only a single selected item with existing binds pre-selects them, using the level of
            // its first bind group; a multiple selection or an unbound item starts at LGRP1 with
            // nothing selected.
            if (_models.Count() == 1)
            {
                var model = _models.First();
                if (model.Entity.MaterialStyleGrpList != null && model.Entity.MaterialStyleGrpList.Any())
                {
                    var level = model.Entity.MaterialStyleGrpList.First().Level;
                    var uuids = model.Entity.MaterialStyleGrpList.Select(m => m.TargetUUID);
                    selector.Init(MaterialType.PicText, level, uuids);
                }
                else
                {
                    selector.Init(MaterialType.PicText, MaterialStyleGrpLevel.LGRP1, null);
                }
            }
            else
            {
                selector.Init(MaterialType.PicText, MaterialStyleGrpLevel.LGRP1, null);
            }

            ShowDialog(selector, null);
        }
        #endregion

        #region UI事件响应函数

        public void BigPic_MouseUp(object sender)
        {
            Button b = sender as Button;
            if (b == null)
            {
                return;
            }
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "上传文件";
            openDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (openDialog.ShowDialog() == true)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(openDialog.FileName);
                    // The limit is picSizeK kilobytes: with 220 that is 225,280 bytes, and a file
                    // one byte larger is rejected.
                    if (fileInfo.Length > picSizeK * 1024)
                    {
                        var msg = string.Format("图片大小超过{0}k，请重新导入。", picSizeK);
                        ShowWarningMessage(msg);
                        return;
                    }
                    // The image is opened only to check its dimensions and is disposed before Edit
                    // copies the file; it must be exactly imgWidth by imgHeight, 330 by 330.
                    using (System.Drawing.Image image1 = System.Drawing.Image.FromFile(openDialog.FileName))
                    {
                        if (image1.Height != imgHeight || image1.Width != imgWidth)
                        {
                            var msg = string.Format("图片不等于{0}*{1}，请重新导入。", imgWidth, imgHeight);
                            ShowWarningMessage(msg);
                            return;
                        }
                    }
                    string imgUrl = openDialog.FileName;
                    int index = int.Parse(b.Tag.ToString());
                    // The Model's slot gets the chosen path for display, while Edit stores the
                    // copied file's path in every selected entity.
                    Model.GetPicItemModel(index).PicUrl = imgUrl;
                    Edit(_entities, index, "Pic", imgUrl);
                    ListViewModel.LoadingSelected();
                }
                catch (Exception)
                {
                    // Any exception from the checks or the save, including a file Image.FromFile
                    // cannot read, is reported as a format error.
                    var msg = "图片格式错误，请重新上传。";
                    ShowWarningMessage(msg);
                }
            }
        }

        /// <summary>
        /// Upload limits checked by BigPic_MouseUp: file size in kilobytes, then exact pixel height
        /// and width.
        /// </summary>
        private int picSizeK = 220;
        private int imgHeight = 330;
        private int imgWidth = 330;
        #endregion

        public void ShowNullInfo()
        {
            // Clears the selection, shows an empty Model and collapses both sections.
            _models = null;
            Model = new PicTextModel();
            IsPicTextLong = Visibility.Collapsed;
            IsPicTextShort = Visibility.Collapsed;
        }

        public void RefreshUI(IEnumerable<BaseMaterialModel> models)
        {
            // The argument only decides whether the panel is cleared first; the reload below
            // always reads the list view's current selection.
            if (models == null || !models.Any())
            {
                ShowNullInfo();
            }

            RefreshUI();
        }

        public void RefreshUI()
        {
            GetModels();

            // The First() calls below rely on this return, since GetModels can yield an empty
            // list.
            if (!_models.Any())
            {
                ShowNullInfo();
                return;
            }

            // Fields start as the placeholder; MaterialTypeName is not recomputed below, so it
            // keeps showing the placeholder.
            Model = new PicTextModel
            {
                StatusName = IDifferent,
                MaterialTypeName = IDifferent,
                DeviceTypeName = IDifferent,
                BindTypeName = IDifferent
            };

            // Each merged field takes the shared value when all models agree (one group) and the
            // placeholder otherwise, e.g. two items with devices A and B form two groups and show
            // the placeholder.
            var deviceType = _models.GroupBy(m => m.DeviceTypeName);
            if (deviceType.Count() > 1)
            {
                Model.DeviceTypeName = IDifferent;
            }
            else if (deviceType != null && deviceType.Any())
            {
                Model.DeviceTypeName = deviceType.First().First().DeviceTypeName;
            }

            var statusType = _models.GroupBy(m => m.StatusName);
            if (statusType.Count() > 1)
            {
                Model.StatusName = IDifferent;
            }
            else if (statusType != null && statusType.Any())
            {
                Model.StatusName = statusType.First().First().StatusName;
            }

            var pauseType = _models.GroupBy(m => m.PauseName);
            if (pauseType.Count() > 1)
            {
                Model.PauseName = IDifferent;
            }
            else
            {
                Model.PauseName = pauseType.First().First().PauseName;
            }

            // The bind column shows the edit label when more than one item is selected or the
            // single item has no bind name.
            if (_models.Count() > 1)
            {
                Model.BindTypeName = "编辑";
            }
            else if (string.IsNullOrEmpty(_models.First().BindTypeName))
            {
                Model.BindTypeName = "编辑";
            }
            else
            {
                Model.BindTypeName = _models.First().BindTypeName;
            }
            // Edit enumerates this projection again, so it works on each selected model's Entity.
            _entities = _models.Select(m => m.Entity);
            // Each of the three picture slots is merged the same way.
            LoadItem(_models.Select(m => m.Pic1), Model.Pic1);
            LoadItem(_models.Select(m => m.Pic2), Model.Pic2);
            LoadItem(_models.Select(m => m.Pic3), Model.Pic3);
        }

        private void GetModels()
        {
            // Fresh entities are fetched for the list's selected UUIDs and converted through the
            // PicText transformer; the cast requires it to return PicTextModel items.
            var uuids = ListViewModel.SelectedUUIDs;
            var dbKey = BAccount.GetDBKey();

            var entities = _business.GetListByUUIDs(dbKey, uuids);
            _models = ModelTransFactory.GetModelTrans(MaterialType.PicText).TransEntitiesToModels(entities).Cast<PicTextModel>().ToList();
        }

        /// <summary>
        /// 显示某图文条数
        /// </summary>
        private void LoadItem(IEnumerable<PicTextPictureItemModel> _models, PicTextPictureItemModel itemModel)
        {
            // Same one-group rule as RefreshUI. The slot list is not empty here because RefreshUI
            // returns early on an empty selection, and First() would throw otherwise.
            var descGroup = _models.GroupBy(m => m.PicDesc);
            if (descGroup.Count() > 1)
            {
                itemModel.PicDesc = IDifferent;
            }
            else
            {
                itemModel.PicDesc = descGroup.First().First().PicDesc;
            }
            var visitUrlGroup = _models.GroupBy(m => m.PicVisitUrl);
            if (visitUrlGroup.Count() > 1)
            {
                itemModel.PicVisitUrl = IDifferent;
            }
            else
            {
                itemModel.PicVisitUrl = visitUrlGroup.First().First().PicVisitUrl;
            }
            var picGroup = _models.GroupBy(m => m.Pic);
            if (picGroup.Count() > 1)
            {
                // Differing pictures show the upload icon rather than any one item's image.
                itemModel.Pic = "/Resources/upload.png";//为了不提示不存在
            }
            else
            {
                itemModel.Pic = picGroup.First().First().Pic;
            }
        }

        private void Edit(IEnumerable<PicTextEntity> entities, int index, string type, string text)
        {
            // Writes one column of slot index to every entity, revalidates each and saves them all
            // in one UpdateContent call. type is Pic, PicDesc or PicVisitUrl; any other value
            // changes no field but still revalidates and saves. _tempTxt ends holding the value
            // written, which callers show in the text box.
            _tempTxt = MyTools.ReplaceSpace(text.Trim());
            var dbKey = BAccount.GetDBKey();
            var materType = entities.First().MaterialType;

            foreach (var item in entities)
            {
                var picItem = item.GetPicItem(index);
                if (picItem == null)
                {
                    // Entities without that slot are left unchanged but are still passed to
                    // UpdateContent.
                    continue;
                }
                if (type.Equals("Pic"))
                {
                    // The picked file is copied to a per-account folder under local application
                    // data and named by the source file's MD5 hash plus its file name, e.g.
                    // <md5>_photo.png, so the same image picked twice maps to the same path.
                    System.String folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor\\Attach\\imgs\\");
                    string imageName = MyPicUtils.GetMD5HashFromFile(text.Trim()) + "_" + Path.GetFileName(_tempTxt);//从图片路径里截取
                    string imageUrl = folderPath + BAccount.CurrentAccount.AccountID + "\\" + imageName;//拼接图片地址
                    MyPicUtils.CopyPicWithMobileEnabled(text.Trim(), imageUrl);//拷贝图片到本地目录
                    // The hash is taken again from the copy, and that hash is the one stored.
                    string md5 = MyPicUtils.GetMD5HashFromFile(imageUrl);//获取md5  
                    picItem.Pic = imageUrl;//保留图片路径
                    picItem.PicMd5 = md5;
                    picItem.PicTag = ColumnState.MODIFIED;
                }
                else if (type.Equals("PicDesc"))
                {
                    // Descriptions keep the caller's text as given, without removing inner spaces.
                    _tempTxt = text;
                    picItem.PicDesc = _tempTxt;

                }
                else if (type.Equals("PicVisitUrl"))
                {
                    // URLs have spaces removed and are then formatted by MyTools.GetFormatUrl.
                    _tempTxt = MyTools.GetFormatUrl(MyTools.ReplaceSpace(text.Trim()));
                    picItem.PicVisitUrl = _tempTxt;
                }
                // Validation runs after every edit type and its result replaces the entity's
                // LocalState.
                var validator = ModelService.PicTextValue.Validate(item, BAccount.CurrentAccount.domains, true);
                item.LocalState = validator;
            }
            _business.UpdateContent(dbKey, entities);
        }
    }
}
