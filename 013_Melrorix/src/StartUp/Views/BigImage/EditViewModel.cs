/*
 * Edits one or more selected big-image materials at once. RefreshUI loads the entities for
 * ListViewModel.SelectedUUIDs, turns them into models and builds a summary Model in which each
 * field holds either the value all selections share or the mixed-values marker. The text box,
 * pause combo, binding and picture handlers then write one change to every selected entity through
 * the business service, and each ends by calling ListViewModel.LoadingSelected so the selection is
 * reloaded. _models and _entities are shared state set by RefreshUI, so it must have run before
 * any handler uses them. Text edits are tracked across GotFocus and LostFocus through _tempTxt and
 * iEditOver.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using Caliburn.Micro;

using Melrorix.Framework;
using RENNOTIA.Common;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models.ModelTrans;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Views.Editor;
using System.IO;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Core.Utility;
using Melrorix.StartUp.Interfaces;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Views.BigImage
{
    public class EditViewModel : BaseViewModel, IEditViewModel
    {
        public IListViewModel ListViewModel { get; set; }
        /// <summary>
        /// A limit in kilobytes: BigPic_MouseUp compares the file length with PIC_SIZE * 1024, so
        /// 660 allows at most 675,840 bytes.
        /// </summary>
        private const int PIC_SIZE = 660;
        #region 显示规则属性
        /// <summary>
        /// Uploaded pictures must be exactly IMG_WIDTH by IMG_HEIGHT pixels, 800 by 267; any other
        /// size is rejected.
        /// </summary>
        private const int IMG_HEIGHT = 267;
        private const int IMG_WIDTH = 800;
        private Visibility isSingleImageLong;
        private Visibility isSingleImageShort;
        #endregion


        private BigImageModel bigImageModel;
        private List<BigImageModel> _models;
        /// <summary>
        /// A deferred projection of the entities of the list held in _models when RefreshUI ran;
        /// Edit enumerates it each time it saves.
        /// </summary>
        private IEnumerable<BigImageEntity> _entities;

        TextBox curEditingTextbox = null;
        /// <summary>
        /// True while no edit is pending; GotFocus and the Return key clear it, and LostFocus sets
        /// it again once it saves or finds the text unchanged.
        /// </summary>
        private bool iEditOver = true;
        private string _tempTxt = string.Empty; //临时 如果文本修改 则保存最新

        public string[] PauseItems { get; set; } = new string[] { "启用", "暂停" };
        /// <summary>
        /// Marker shown in summary fields when the selected models disagree; LostFocus refuses to
        /// save text equal to it, so the marker never reaches an entity.
        /// </summary>
        private const string IDifferent = "<各异>";

        private ILogService _log;
        private IBigImageBusiness _business;

        /// <summary>
        /// Both image-area visibility flags start Hidden until a selection is shown.
        /// </summary>
        public EditViewModel(ILogService log, IBigImageBusiness subchainBusiness)
        {
            _log = log;
            _business = subchainBusiness;
            IsSingleImageShort = Visibility.Hidden;
            IsSingleImageLong = Visibility.Hidden;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 属性
        public BigImageModel Model
        {
            get { return bigImageModel; }
            set
            {
                bigImageModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        private bool bindTypeIsEnabled = true;
        public bool BindTypeIsEnabled
        {
            get { return bindTypeIsEnabled; }
            set
            {
                bindTypeIsEnabled = value;
                NotifyOfPropertyChange(() => BindTypeIsEnabled);
            }
        }

        public Visibility IsSingleImageShort
        {
            get { return isSingleImageLong; }
            set
            {
                isSingleImageLong = value;
                NotifyOfPropertyChange(() => IsSingleImageShort);
            }
        }

        public Visibility IsSingleImageLong
        {
            get { return isSingleImageShort; }
            set
            {
                isSingleImageShort = value;
                NotifyOfPropertyChange(() => IsSingleImageLong);
            }
        }
        #endregion

        #region event
        public bool EditIsEnabled { get; set; }

        public bool PauseIsEnabled { get; set; }

        /// <summary>
        /// Acts only on the ThemesText box once it has more lines than MaxLines, and drops the
        /// empty lines; for example "a\r\n\r\nb" becomes "a\r\nb".
        /// </summary>
        public void TextBox_TextChanged(object sender)
        {
            TextBox txt = (TextBox)sender;
            if (txt.Name == "ThemesText" && txt.LineCount > txt.MaxLines)
            {
                string[] sa = txt.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // A trailing new line and the caret are kept, so a new tag can still be typed.
                string text = string.Join("\r\n", sa) + (sa.Length > 0 && txt.Text.EndsWith("\r\n") ? "\r\n" : "");
                if (text != txt.Text)
                {
                    // Assigning Text moves the caret, so the old position is restored, clamped to
                    // the new length because the text may have shrunk.
                    int caret = Math.Min(txt.CaretIndex, text.Length);
                    txt.Text = text;
                    txt.CaretIndex = caret;
                }
            }
        }

        /// <summary>
        /// Starts an edit and records the trimmed text as the baseline that LostFocus compares
        /// against.
        /// </summary>
        public void TextBox_GotFocus(object sender)
        {
            iEditOver = false;

            if (!(sender is TextBox textbox))
            {
                return;
            }

            _tempTxt = textbox.Text.Trim();

            curEditingTextbox = textbox;
        }
        /// <summary>
        /// Return saves at once through the LostFocus path; when focus really leaves later, the box
        /// already equals _tempTxt, so nothing is written twice.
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
        /// Saves the trimmed text to every selected entity unless it equals the focus-time text,
        /// the edit is already finished, or it is the mixed-values marker.
        /// </summary>
        public void TextBox_LostFocus(object sender)
        {
            var textbox = sender as TextBox;

            //和初始值一样的话，不操作
            if (_tempTxt.Equals(textbox.Text.Trim()))
            {
                iEditOver = true;
            }

            if (iEditOver) { return; }

            // Compared after MyTools.ReplaceSpace, so spacing variants of the marker are refused
            // as well.
            if (IDifferent.Equals(MyTools.ReplaceSpace(textbox.Text.Trim())))
            {
                return;
            }

            string txt = textbox.Text.Trim();

            Edit(_entities, textbox.Name, txt);

            // Edit has replaced _tempTxt with the value it stored, so the box shows the saved
            // form, such as the URL produced by GetFormatUrl; for other box names _tempTxt is left
            // unchanged and the box reverts to its baseline.
            textbox.Text = _tempTxt;

            iEditOver = true;

            ListViewModel.LoadingSelected();

        }

        /// <summary>
        /// Only changes made while the drop-down is open are acted on; selections made while it is
        /// closed are ignored.
        /// </summary>
        public void Pause_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cob = sender as ComboBox;
            if (cob == null || cob.SelectedItem == null || !cob.IsDropDownOpen) return;

            string pause = cob.SelectedItem.ToString();//启用、暂停

            var dbKey = BAccount.GetDBKey();

            List<BigImageEntity> lst = new List<BigImageEntity>();
            // Models already in the chosen state are skipped; the rest get pause, tag and local
            // state updated and are sent in one UpdateList call, and nothing is written or
            // reloaded if every model already matched.
            foreach (BigImageModel m in _models)
            {
                if (m.PauseName == pause) continue;
                m.ModifyPause(pause);
                m.ModifyTag();
                m.ModifyLocalState();
                lst.Add(m.Entity);
            }
            if (lst.Any())
            {
                _business.UpdateList(dbKey, lst);

                ListViewModel.LoadingSelected();

            }
        }

        /// <summary>
        /// Opens the effect selector dialog; the callback runs when the user picks, rejects the
        /// choice if BindSetModel's bind-count check fails, and otherwise rebinds all selected
        /// entities.
        /// </summary>
        public void BindType_MouseUp(object sender)
        {
            if (_models == null || _models.Count() == 0) return;
            var vm = IoC.Get<EffectSelectorViewModel>();
            vm.SelecteEffectCallback = arg =>
            {
                // The callback reads the _models field when it runs, not when the dialog was
                // opened.
                BindSetModel bs = new BindSetModel(MaterialType.BigImage, arg.Binders.Select(m => m.UUID), _models.Select(m => m.UUID));
                string warningMsgBindSetCount;
                if (!bs.CheckBindedSetCount(arg.Binders, out warningMsgBindSetCount))
                {
                    ShowWarningMessage(warningMsgBindSetCount);
                    return;
                }


                var uuids = _models.Select(m => m.Entity.UUID);
                var dbKey = BAccount.GetDBKey();
                _business.UpdateBindList(dbKey, uuids, arg.Binders);

                ListViewModel.LoadingSelected();
            };

            // Preselection only happens with exactly one model that has style groups: the first
            // group's level and every group's target UUID are passed; otherwise the dialog opens
            // at Unit level with nothing preselected.
            if (_models.Count() == 1)
            {
                var m = _models.First();
                if (m.Entity.MaterialStyleGrpList != null && m.Entity.MaterialStyleGrpList.Any())
                {
                    var level = m.Entity.MaterialStyleGrpList.First().Level;
                    var srcUUIDs = m.Entity.MaterialStyleGrpList.Select(m1 => m1.TargetUUID);
                    vm.Init(MaterialType.MaterialStyle, level, srcUUIDs);
                }
                else
                {
                    vm.Init(MaterialType.MaterialStyle, MaterialStyleGrpLevel.Unit, null);
                }
            }
            else
            {
                vm.Init(MaterialType.MaterialStyle, MaterialStyleGrpLevel.Unit, null);
            }
            ShowDialog(vm, null);
        }

        /// <summary>
        /// Checks the file size, then the pixel dimensions, then copies the file into a per-account
        /// folder and saves the new path to every selected entity; any exception along the way
        /// shows the format warning.
        /// </summary>
        public void BigPic_MouseUp(object sender)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Title = "上传文件";
            ofd.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            bool? result = ofd.ShowDialog();
            if (result == true)
                try
                {
                    //判断大小
                    FileInfo f = new FileInfo(ofd.FileName);
                    if (f.Length > PIC_SIZE * 1024)
                    {
                        string msg = $"图片大小超过{PIC_SIZE}k，请重新导入。";
                        ShowWarningMessage(msg);
                        return;
                    }
                    //判断尺寸
                    using (System.Drawing.Image image = System.Drawing.Image.FromFile(ofd.FileName))
                    {
                        if (image.Height != IMG_HEIGHT || image.Width != IMG_WIDTH)
                        {
                            string msg = $"图片不等于{IMG_WIDTH}*{IMG_HEIGHT}，请重新导入。";
                            ShowWarningMessage(msg);
                            return;
                        }
                    }

                    //本地图片文件
                    var srcPath = ofd.FileName;

                    //目的文件夹 + accountID
                    var desDirPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        @"RalveDor\Attach\imgs\");

                    // The "N" format gives 32 hex digits without hyphens; the prefix keeps uploads
                    // with the same file name from overwriting each other.
                    var fileName = Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(srcPath);
                    // The destination is the account's folder and the source file name under a
                    // unique prefix, e.g. ...\RalveDor\Attach\imgs\<AccountID>\<guid>_a.png.
                    var desPath = desDirPath + BAccount.CurrentAccount.AccountID + @"\" + fileName;

                    MyPicUtils.CopyPicWithMobileEnabled(srcPath, desPath);

                    Model.BigPic = desPath;
                    Edit(_entities, "BigImage", Model.BigPic);
                    ListViewModel.LoadingSelected();
                }
                catch (Exception)
                {
                    string msg = "图片格式错误，请重新上传。";
                    ShowWarningMessage(msg);
                }
        }

        /// <summary>
        /// Clears the selection, shows a blank Model and collapses both image areas.
        /// </summary>
        public void ShowNullInfo()
        {
            _models = null;
            Model = new BigImageModel();
            IsSingleImageLong = Visibility.Collapsed;
            IsSingleImageShort = Visibility.Collapsed;
        }

        #endregion



        #region 方法

        /// <summary>
        /// The argument is only checked for emptiness; the data is always reloaded from the list's
        /// selected UUIDs by the parameterless overload.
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
        /// With no selection this returns early and leaves Model as it was.
        /// </summary>
        public void RefreshUI()
        {
            GetModels();
            if (_models == null || !_models.Any()) return;

            //界面初始化
            Model = new BigImageModel()
            {
                MaterialTypeName = IDifferent,
                DeviceTypeName = IDifferent,
                BindTypeName = IDifferent
            };

            // Each summary field follows the same rule: group the models by the field, and a
            // single group means all share it; for example values "A" and "B" form two groups and
            // show the marker.
            var groups = _models.GroupBy(m => m.DeviceTypeName);
            if (groups.Count() > 1)
            {
                Model.DeviceTypeName = IDifferent;
            }
            else
            {
                Model.DeviceTypeName = groups.First().First().DeviceTypeName;
            }

            var pauseGroups = _models.GroupBy(m => m.PauseName);
            if (pauseGroups.Count() > 1)
            {
                Model.PauseName = IDifferent;
            }
            else
            {
                Model.PauseName = pauseGroups.First().First().PauseName;
            }

            // The edit label is shown for a multi-selection or for a single model with no binding
            // name.
            if (_models.Count() > 1)
            {
                Model.BindTypeName = "编辑";
            }
            else
            {
                if (string.IsNullOrEmpty(_models.First().BindTypeName))
                    Model.BindTypeName = "编辑";
                else
                    Model.BindTypeName = _models.First().BindTypeName;
            }


            _entities = _models.Select(m => m.Entity);

            var themesGroups = _models.GroupBy(m => m.ThemesText);
            if (themesGroups.Count() > 1)
            {
                Model.ThemesText = IDifferent;
            }
            else
            {
                Model.ThemesText = themesGroups.First().First().ThemesText;
            }

            var picVisitUrlGroups = _models.GroupBy(m => m.PicVisitUrl);
            if (picVisitUrlGroups.Count() > 1)
            {
                Model.PicVisitUrl = IDifferent;
            }
            else
            {
                Model.PicVisitUrl = picVisitUrlGroups.First().First().PicVisitUrl;
            }

            // Mixed pictures show a placeholder image resource rather than the marker, because
            // this field is used as an image source.
            var bigPicGroups = _models.GroupBy(m => m.BigPic);
            if (bigPicGroups.Count() > 1)
            {
                Model.BigPic = "/Resources/upload-321x107.png";
            }
            else
            {
                Model.BigPic = bigPicGroups.First().First().BigPic;
            }
        }

        #endregion


        #region 方法
        /// <summary>
        /// Fetches the entities for the selected UUIDs and converts them with the BigImage
        /// transformer into BigImageModel instances.
        /// </summary>
        void GetModels()
        {
            List<string> uuids = ListViewModel.SelectedUUIDs;
            var dbKey = BAccount.GetDBKey();

            var ss = _business.GetListByUUIDs(dbKey, uuids);
            _models = ModelTransFactory.GetModelTrans(MaterialType.BigImage).TransEntitiesToModels(ss).Cast<BigImageModel>().ToList();
        }

        /// <summary>
        /// Applies one field, chosen by type name, to each entity, revalidates it and saves them
        /// all in one UpdateContent call. ThemesText splits on CR and LF dropping empty parts, so
        /// "a\r\n\r\nb" gives ["a","b"]; PicVisitUrl is formatted; BigImage also marks BigPicTag as
        /// modified. entities must be non-empty, because First throws otherwise.
        /// </summary>
        void Edit(IEnumerable<BigImageEntity> entities, string type, string text)
        {
            var dbKey = BAccount.GetDBKey();
            var m = entities.First().MaterialType;
            var uuids = entities.Select(m1 => m1.UUID);
            foreach (BigImageEntity e in entities)
            {
                if (type.Equals("ThemesText"))
                {
                    _tempTxt = text;
                    e.Themes = _tempTxt.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (type.Equals("PicVisitUrl"))
                {
                    _tempTxt = MyTools.GetFormatUrl(MyTools.ReplaceSpace(text.Trim()));
                    e.PicVisitUrl = _tempTxt;
                }
                else if (type.Equals("BigImage"))
                {
                    _tempTxt = MyTools.ReplaceSpace(text.Trim());
                    e.BigPic = _tempTxt;
                    e.BigPicTag = ColumnState.Modify;
                }

                // Every entity is revalidated against the account's domains, even for an unknown
                // type name, and the returned error code becomes its LocalState.
                var errorCode = ModelService.BigImageValue.Validate(e, BAccount.CurrentAccount.domains, true);

                e.LocalState = errorCode;
            }
            _business.UpdateContent(dbKey, entities);
        }
        #endregion
    }
}
