/*
 * Holds the content step of the single-image wizard, which takes one picture, a visit URL and a
 * list of theme lines. SelecteEffectCallback stores the style binders from step one, and Init
 * resets the model. Text-box handlers format the URL and split the themes text into lines on the
 * model. The add actions call Add, which checks the binding limit and requires a non-empty themes
 * text. It then builds the entity with GetEntity, validates it against the account's domains and
 * inserts it through ISingleImageBusiness. After a successful insert the list is reloaded, and the
 * window either closes or resets for another entry.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.BizConstants;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.SingleImage
{
    public class InputViewModel : BaseViewModel, ISingleInstance
    {
        ILogService _log = IoC.Get<ILogService>();
        /// <summary>
        /// Fetched when the object is constructed. Add declares a local with the same name, so the
        /// insert uses a key fetched at the time of the call.
        /// </summary>
        private readonly DBKey dbKey = BAccount.GetDBKey();
        private MelrorixEnum.ErrorCode errcode = MelrorixEnum.ErrorCode.Success;
        private ListViewModel _singleImageViewModel = null;
        /// <summary>
        /// 单图列表
        /// </summary>
        public ListViewModel ListViewModel
        {
            get
            {
                if (_singleImageViewModel == null)
                {
                    // The list is created lazily and reloaded after each successful insert.
                    _singleImageViewModel = IoC.Get<ListViewModel>();
                }
                return _singleImageViewModel;
            }
        }

        public AddViewModel Owner { get; set; }
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Stays null until step one reports a selection. Add and GetEntity read its Binders.
        /// </summary>
        private SelecteEffectArg _selecteEffectArg;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        /// <summary>
        /// Replaced by Init and after save-and-continue, so the view starts again with empty
        /// fields.
        /// </summary>
        private SingleImageModel singleImageModel;
        public SingleImageModel Model
        {
            get
            {
                return singleImageModel;
            }
            set
            {
                singleImageModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        private Screen _styleBrowserViewModel = null;
        private string themes = string.Empty;
        private bool tbThemesIsModify = false;
        private string tbThemesBackup = string.Empty;
        private int tbThemesSelectionStart = 0;
        private MelrorixEnum.ErrorCode picErrorCode = MelrorixEnum.ErrorCode.Success;

        /// <summary>
        /// 发送按钮是否可用
        /// </summary>
        private bool btnAddIsEnabled;
        /// <summary>
        /// 发送按钮是否可用
        /// </summary>
        public bool BtnAddIsEnabled
        {
            get
            {
                return btnAddIsEnabled;
            }
            // Set to false by Init and at the start of each add attempt. A failed add leaves it
            // false.
            set
            {

                btnAddIsEnabled = value;
                NotifyOfPropertyChange(() => BtnAddIsEnabled);
            }
        }

        private Screen _contentViewModel;
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        public Screen StyleBrowserViewModel
        {
            get { return _styleBrowserViewModel; }
            set
            {
                _styleBrowserViewModel = value;
                NotifyOfPropertyChange(() => StyleBrowserViewModel);
            }
        }

        public InputViewModel()
        {

        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }



        #region  Event
        public void TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox boxer = (TextBox)sender;
            // Runs only for the themes box, and only once it has more than five lines. Blank lines
            // are removed and one trailing CRLF is kept. For example, "a␍␊␍␊b␍␊c␍␊d␍␊e␍␊" becomes
            // "a␍␊b␍␊c␍␊d␍␊e␍␊".
            if (boxer.Name == "TbThemes" && boxer.LineCount > 5)
            {
                string text = boxer.Text;
                string[] lines = text.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                string cleaned = string.Join("\r\n", lines);
                if (text.EndsWith("\r\n") && cleaned.Length > 0)
                    cleaned += "\r\n";
                // Setting Text raises TextChanged again. The cleaned text cleans to itself, so the
                // second pass changes nothing and the handler stops there.
                if (cleaned != text)
                {
                    // Replacing Text moves the caret, so the old caret index is restored. It is
                    // clamped because the cleaned text can be shorter.
                    int caret = Math.Min(boxer.CaretIndex, cleaned.Length);
                    boxer.Text = cleaned;
                    boxer.CaretIndex = caret;
                }
            }
        }

        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter commits the field the same way as losing focus. The null args are never
                // read.
                TextBox_LostFocus(sender, null);
            }
        }

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // The name must match exactly here, because this form has a single URL box.
            if (tb.Name == "TbVisitUrl")
            {
                string url = MyTools.GetFormatUrl(tb.Text);
                if (url != tb.Text)
                    tb.Text = url;
                Model.VisitUrl = url;
            }
            else if (tb.Name == "TbThemes")
            {
                // The text is trimmed before it is split, and the split drops empty lines.
                // "a␍␊␍␊b␍␊" gives ThemesText "a␍␊␍␊b" and Themes [a, b]. ThemesText keeps the
                // inner blank line.
                Model.ThemesText = tb.Text.Trim();
                Model.Themes = Model.ThemesText.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        #endregion

        #region Action

        public void BtnGoPre()
        {
            Owner.GoPre();
        }

        public void BtnCloseClick()
        {
            Owner.BtnCloseClick();
        }

        public void BtnAddClick()
        {
            BtnAddIsEnabled = false;
            // On success the dialog is shown, then the list reloads, and then the owner wizard
            // closes with a true result. On failure the window stays open.
            if (Add())
            {
                MessageDialog dialog = new MessageDialog("提示", "校验通过，单图信息添加至列表，同时关闭窗口", MessageDialog.DialogType.SUCCESS);
                dialog.ShowDialog();
                ListViewModel.Loading();
                Owner.TryClose(true);
            }
        }
        public void BtnContinueClick()
        {
            BtnAddIsEnabled = false;
            // The style selection is kept and only the model and the error message are reset, so
            // the next image reuses the same binders.
            if (Add())
            {
                MessageDialog dialog = new MessageDialog("提示", "保存成功，请继续添加", MessageDialog.DialogType.SUCCESS);
                dialog.ShowDialog();
               Model = new SingleImageModel();
               ErrorMessage = "";
               ListViewModel.Loading();
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// Called before an entry starts, to clear the error message and install an empty model.
        /// </summary>
        public void Init()
        {
            ErrorMessage = string.Empty;
           Model = new SingleImageModel();
           BtnAddIsEnabled = false;
        }

        #endregion
        #region 私有方法
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        /// <summary>
        /// The checks run in order: the binding limit, then the themes text, then validation of the
        /// built entity. Each check returns false on failure and shows why. ThemesText is set only
        /// when the themes box loses focus or receives Enter, so text that was typed but never
        /// committed counts as empty. An exception at any step, including the picture copy, is
        /// logged and shown in ErrorMessage.
        /// </summary>
        bool Add()
        {
            try
            {
                string msg;
                if (!new BindSetModel(MelrorixEnum.MaterialType.单图).CheckBindedSetCount(_selecteEffectArg.Binders, out msg))
                {
                    MessageDialog exitDialog = new MessageDialog("错误", msg, MessageDialog.DialogType.SUCCESS);
                    exitDialog.ShowDialog();
                    _log.ErrorFormat("添加子链错误：{0}", "已达绑定上限");
                    return false;
                }
                if (string.IsNullOrEmpty(Model.ThemesText))
                {
                    ErrorMessage = "标签不能为空";
                    return false;
                }
                var dbKey = BAccount.GetDBKey();
                SingleImageEntity item = GetEntity();
                // Validation runs after GetEntity, so the image file has already been copied when
                // it runs.
                MelrorixEnum.ErrorCode errorCode = SingleImageValue.Validate(item, BAccount.CurrentAccount.domains);
                if (errorCode == MelrorixEnum.ErrorCode.Success)
                {
                    IoC.Get<ISingleImageBusiness>().Insert(dbKey, item);
                }
                else
                {
                    ErrorMessage = ErrorCodeMessage.GetMessage(errorCode);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                _log.ErrorFormat("添加单图错误：{0}", ex.Message);
                ErrorMessage = "添加单图错误：" + ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Themes and VisitUrl are taken directly from the model, in the form the lost-focus
        /// handler last stored them.
        /// </summary>
        SingleImageEntity GetEntity()
        {
            DateTime now = DateTime.Now;
            SingleImageEntity item = new SingleImageEntity()
            {
                AccountId = BAccount.CurrentAccount.AccountID,
                Tag = MelrorixEnum.OnlineType.生效,
                DeviceType = MelrorixEnum.DeviceType.全部,
                CreateTime = now,
                UpdateTime = now,
                MaterialType = MelrorixEnum.MaterialType.单图,
                Themes = Model.Themes,
                VisitUrl = Model.VisitUrl
            };
            // The chosen picture is copied to
            // LocalApplicationData\RalveDor\Attach\imgs\<AccountID>\, with a GUID file name in the
            // "N" format plus the original extension. The entity stores the copied path. Unlike
            // the 图文 form, no MD5 or tag is recorded. With no picture, BigPic is left as the
            // entity's default.
            string bigPic = Model.BigPic;
            if (!string.IsNullOrEmpty(bigPic))
            {
                var appPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                string filePath = Path.Combine(appPath, @"RalveDor\Attach\imgs\");
                var fileName=Guid.NewGuid().ToString("N") + Path.GetExtension(bigPic);
                string imgPath = filePath + BAccount.CurrentAccount.AccountID.ToString() + @"\" + fileName;
                MyPicUtils.CopyPicWithMobileEnabled(bigPic, imgPath);
                item.BigPic = imgPath;
            }
            // Builds the entity's style groups from the step-one binders. This needs a selection
            // to have been made.
            item.GetMaterialStyleGrpList(_selecteEffectArg.Binders);
            return item;
        }

        #endregion
    }
}
