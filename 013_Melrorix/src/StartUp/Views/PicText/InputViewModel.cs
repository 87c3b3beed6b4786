/*
 * Holds the content step of the 图文 wizard, where up to three pictures are entered, each with a
 * visit URL and a description. SelecteEffectCallback stores the style chosen in step one, and Init
 * resets the model before each session. Text-box events write formatted URLs into the model. The
 * two add actions call Add, which checks the binding limit, builds an entity with GetEntity,
 * validates it against the current account's domains and inserts it through IPicTextBusiness.
 * After a successful insert the list view model is reloaded, and the window then either closes or
 * starts a new entry.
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
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.PicText
{
    public class InputViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Resolved from the container when the object is constructed and used for every failure
        /// log in Add.
        /// </summary>
        ILogService _log = IoC.Get<ILogService>();
        private ListViewModel _picTextViewModel = null;
        /// <summary>
        /// 图文列表
        /// </summary>
        public ListViewModel ListViewModel
        {
            get
            {
                // The list is created lazily. Each successful insert calls its Loading so the new
                // item appears.
                if (_picTextViewModel == null)
                {
                    _picTextViewModel = IoC.Get<ListViewModel>();
                }
                return _picTextViewModel;
            }
        }

        public AddViewModel Owner { get; set; }
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Stays null until step one reports a selection. Add and GetEntity both read its Binders.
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
        /// Replaced with a new instance by Init and after each save-and-continue, so the view
        /// rebinds to empty fields.
        /// </summary>
        private PicTextModel picTextModel;
        public PicTextModel Model
        {
            get
            {
                return picTextModel;
            }
            set
            {
                picTextModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        private Screen _styleBrowserViewModel = null;


        /// <summary>
        /// 发送按钮是否可用
        /// </summary>
        private bool btnAddIsEnabled;
        /// <summary>
        /// 发送按钮是否可用
        /// </summary>
        public bool BtnAddIsEnabled
        {
            // Both add actions set this to false before they try to save, and Init does the same.
            // A failed save leaves it false.
            get
            {
                return btnAddIsEnabled;
            }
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
        }

        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the field exactly as leaving it does. The event args are passed as
            // null because TextBox_LostFocus never reads them.
            if (e.Key == Key.Return)
            {
                TextBox_LostFocus(sender, null);
            }
        }

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Picture URL boxes carry their index in the name. For "TbVisitUrl2", the text after
            // the prefix is "2", so the formatted URL is stored on GetPicItemModel(2).
            if (tb.Name.StartsWith("TbVisitUrl"))
            {
                string url = MyTools.GetFormatUrl(tb.Text);
                // The box is written back only when formatting changed the text, so an already
                // formatted URL raises no extra text change.
                if (url != tb.Text)
                    tb.Text = url;
                int index = int.Parse(tb.Name.Substring("TbVisitUrl".Length));
                Model.GetPicItemModel(index).PicVisitUrl = url;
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
            // On success the dialog is shown first, then the list reloads, and then the whole
            // wizard closes with a true result. On failure the window stays open with the error
            // already shown.
            if (Add())
            {
                MessageDialog dialog = new MessageDialog("提示", "校验通过，图文信息添加至列表，同时关闭窗口", MessageDialog.DialogType.SUCCESS);
                dialog.ShowDialog();
                ListViewModel.Loading();
                //顶层关闭的对象
                Owner.TryClose(true);
            }
        }
        public void BtnContinueClick()
        {
            BtnAddIsEnabled = false;
            // Saves without closing the window. The model is replaced for the next entry, but
            // _selecteEffectArg is kept, so the next item reuses the same style binders.
            if (Add())
            {
                MessageDialog dialog = new MessageDialog("提示", "保存成功，请继续添加", MessageDialog.DialogType.SUCCESS);
                dialog.ShowDialog();
               Model = new PicTextModel();
               ErrorMessage = "";
               ListViewModel.Loading();
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// The owner calls this when its view attaches, to clear the error message and start from
        /// an empty model.
        /// </summary>
        public void Init()
        {
            ErrorMessage = string.Empty;
           Model = new PicTextModel();
           BtnAddIsEnabled = false;
        }

        #endregion
        #region 私有方法
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        /// <summary>
        /// Returns true only when the entity was inserted. The binding-limit check runs first and
        /// reports through a dialog and a log entry. Building the entity comes next, so the picture
        /// files are copied before validation runs. A failed validation shows the mapped message in
        /// ErrorMessage. Any exception, including one from a file copy, is logged and shown in
        /// ErrorMessage, and the method returns false.
        /// </summary>
        bool Add()
        {
            try
            {
                string msg;
                if (!new BindSetModel(MelrorixEnum.MaterialType.图文).CheckBindedSetCount(_selecteEffectArg.Binders, out msg))
                {
                    MessageDialog exitDialog = new MessageDialog("错误", msg,MessageDialog.DialogType.SUCCESS);
                    exitDialog.ShowDialog();
                    _log.ErrorFormat("添加子链错误：{0}", "已达绑定上限");
                    return false;
                }
                // The database key is fetched at the time of each call rather than held on the
                // instance.
                var dbKey = BAccount.GetDBKey();
                PicTextEntity item = GetEntity();
                MelrorixEnum.ErrorCode errorCode = PicTextValue.Validate(item, BAccount.CurrentAccount.domains);
                if (errorCode == MelrorixEnum.ErrorCode.Success)
                {
                    IoC.Get<IPicTextBusiness>().Insert(dbKey, item);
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
                _log.ErrorFormat("添加图文错误：{0}", ex.Message);
                ErrorMessage = "添加图文失败：" + ex.Message;
                return false;
            }
        }
        PicTextEntity GetEntity()
        {
            DateTime now = DateTime.Now;
            // New items are created as 生效 for all device types, with the same time used for both
            // creation and update.
            PicTextEntity item = new PicTextEntity()
            {
                AccountId = BAccount.CurrentAccount.AccountID,
                Tag = MelrorixEnum.OnlineType.生效,
                DeviceType = MelrorixEnum.DeviceType.全部,
                CreateTime = now,
                UpdateTime = now,
                MaterialType = MelrorixEnum.MaterialType.图文
            };
            item.Pic1 = GetPicItem(Model.Pic1);
            item.Pic2 = GetPicItem(Model.Pic2);
            item.Pic3 = GetPicItem(Model.Pic3);
            // Each picture that has a path is copied into LocalApplicationData under
            // RalveDor\Attach\imgs\<AccountID>\. The copy gets a name made of 32 hex digits from a
            // new GUID, and the original extension is kept, so "a.png" becomes
            // "…\imgs\<AccountID>\<32 hex>.png". The entity then points at the copy and records
            // the copy's MD5. Its tag is set to 未绑定.
            foreach(var picItem in item.PicArray)
            {
                string bigPic = picItem.Pic;
                if (!string.IsNullOrEmpty(bigPic))
                {
                    var appPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                    string filePath = Path.Combine(appPath, @"RalveDor\Attach\imgs\");
                    var fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(bigPic);
                    string imgPath = filePath + BAccount.CurrentAccount.AccountID.ToString() + @"\" + fileName;
                    MyPicUtils.CopyPicWithMobileEnabled(bigPic, imgPath);
                    picItem.Pic = imgPath;
                    picItem.PicMd5 = MyPicUtils.GetMD5HashFromFile(imgPath);
                    picItem.PicTag = MelrorixEnum.ColumnState.未绑定;
                }
            }
            // Turns the step-one binders into the entity's style groups. This needs
            // _selecteEffectArg to be set.
            item.GetMaterialStyleGrpList(_selecteEffectArg.Binders);
            return item;
        }

        /// <summary>
        /// Copies only the path, the URL and the description. GetEntity adds the MD5 and the tag
        /// later, and only for pictures that have a path.
        /// </summary>
        PicTextPictureItem GetPicItem(PicTextPictureItemModel itemModel)
        {
            return new PicTextPictureItem()
            {
                Pic = itemModel.Pic,
                PicVisitUrl = itemModel.PicVisitUrl,
                PicDesc = itemModel.PicDesc
            };
        }
        #endregion
    }
}
