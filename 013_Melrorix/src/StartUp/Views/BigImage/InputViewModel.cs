/*
 * Collects one big-image entry (themes as one tag per line, a visit URL and a local picture path),
 * checks it and inserts it for the current account. Text box events from the view write the typed
 * values into Model, and SelecteEffectCallback stores the effect bindings that Add and GetEntity
 * later read. The add and continue handlers call Add, which checks the binding limit, builds the
 * entity with GetEntity, validates it and inserts it. On success the list is reloaded, and then
 * the owning AddViewModel is closed or the form is reset for another entry.
 */
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Views.BigImage
{
    /// <summary>
    /// 大图,输入 ViewModel
    /// </summary>
    public class InputViewModel : BaseViewModel, ISingleInstance
    {
        private ILogService _log = IoC.Get<ILogService>();
        private ErrorCode errcode;
        /// <summary>
        /// 大图，列表 ViewModel
        /// </summary>
        private ListViewModel _bigImageViewModel;
        /// <summary>
        /// 选择生效时间参数
        /// </summary>
        private SelecteEffectArg _selecteEffectArg;
        private DBKey dbKey = BAccount.GetDBKey();
        /// <summary>
        /// 大图，列表 ViewModel
        /// </summary>
        public ListViewModel ListViewModel
        {
            get
            {
                // The list view model is fetched from IoC on first read only; later reads reuse
                // the stored instance.
                if (_bigImageViewModel == null)
                {
                    _bigImageViewModel = IoC.Get<ListViewModel>();
                }
                return _bigImageViewModel;
            }
        }

        /// <summary>
        /// 大图,添加 ViewModel
        /// </summary>
        public AddViewModel Owner { get; set; }

        /// <summary>
        /// 错误信息字段
        /// </summary>
        private string _errorMessage = string.Empty;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }


        private BigImageModel bigImageModel;
        /// <summary>
        /// Model
        /// </summary>
        public BigImageModel Model
        {
            get
            {
                return bigImageModel;
            }
            set
            {
                bigImageModel = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        private bool btnAddIsEnabled;

        public bool BtnAddIsEnabled
        {
            get { return btnAddIsEnabled; }
            set
            {
                btnAddIsEnabled = value;
                NotifyOfPropertyChange(() => BtnAddIsEnabled);
            }
        }


        private Screen _contentViewModel;

        /// <summary>
        /// 选择生效时间 ContentViewModel
        /// </summary>
        public Screen ContentViewModel
        {
            get
            {
                return _contentViewModel;
            }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        private Screen _styleBrowserViewModel;
        /// <summary>
        /// 样式选择器,ViewModel
        /// </summary>
        public Screen StyleBrowserViewModel
        {
            get { return _styleBrowserViewModel; }
            set
            {
                _styleBrowserViewModel = value;
                NotifyOfPropertyChange(() => StyleBrowserViewModel);
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public InputViewModel()
        {

        }
        /// <summary>
        /// 页面加载完毕
        /// </summary>
        /// <param name="view"></param>
        /// <param name="context"></param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }
        string themes;

        public void TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Cleanup runs only for the themes box and only once it shows more than five lines.
            if (tb.Name == "TbThemes" && tb.LineCount > 5)
            {
                // Empty entries are dropped, so "a\r\n\r\nb" is joined back as "a\r\nb". A
                // trailing new line and the caret are kept, so a new tag can still be typed.
                string[] strArr = tb.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string text = string.Join("\r\n", strArr) + (strArr.Length > 0 && tb.Text.EndsWith("\r\n") ? "\r\n" : "");
                if (text != tb.Text)
                {
                    // The caret is clamped because the cleaned text can be shorter; a caret at 12
                    // in text cut to 10 characters lands at 10.
                    int caret = Math.Min(tb.CaretIndex, text.Length);
                    tb.Text = text;
                    tb.CaretIndex = caret;
                }
            }
        }
        /// <summary>
        /// 回车处理【调验证函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // LostFocus never reads its event args, so null is passed; pressing Enter commits
                // the field exactly as leaving it does.
                TextBox_LostFocus(sender, null);
            }
        }

        /// <summary>
        /// 输入框失去焦点【调验证函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each sender is assumed to be a TextBox, and the box is told apart by its Name.
            var box = sender as TextBox;
            if (box.Name == "TbVisitUrl")
            {
                //自动补全访问链接的格式
                string url = MyTools.GetFormatUrl(box.Text);
                // Text is reassigned only on a difference, so an already formatted URL does not
                // raise another text change.
                if (url != box.Text)
                {
                    box.Text = url;
                }
                // The model always receives the formatted URL, even when the box already held it.
                Model.PicVisitUrl = url;
            }
            else if (box.Name == "TbThemes")
            {
                // Themes are split after an outer trim; "  a\r\n\r\nb \r\n" trims to "a\r\n\r\nb"
                // and splits to ["a", "b"]. Spaces inside a line are kept. BtnAddClick and
                // BtnContinueClick check ThemesText, so the box must lose focus or get Enter
                // before a click.
                Model.ThemesText = box.Text.Trim();
                Model.Themes = Model.ThemesText.Split(new string[] { "\r\n", }, StringSplitOptions.RemoveEmptyEntries).ToArray();
            }
        }

        /// <summary>
        /// 上一步
        /// </summary>
        public void BtnGoPre()
        {
            // Owner must be set before any of the navigation buttons are used, since these calls
            // go straight to it.
            Owner.GoPre();
        }

        /// <summary>
        /// 关闭添加页面
        /// </summary>
        public void BtnCloseClick()
        {
            Owner.BtnCloseClick();
        }

        /// <summary>
        /// 添加并返回大图列表
        /// </summary>
        public void BtnAddClick()
        {
            // The flag is set to false before any check and on every path in this handler.
            BtnAddIsEnabled = false;
            //数据验证
            if (string.IsNullOrEmpty(Model.ThemesText))
            {
                ErrorMessage = "标签不能为空";
                return;
            }
            // Add reports its own errors through ErrorMessage or a dialog, so a false result just
            // leaves the window open.
            if (Add())
            {
                MessageDialog messageDialog = new MessageDialog("提示", "校验通过，大图信息添加至列表，同时关闭窗口",
                    MessageDialog.DialogType.SUCCESS, 10000000);
                messageDialog.ShowDialog();
                ListViewModel.Loading();
                // 关闭窗口 返回列表
                Owner.TryClose(true);
            }
        }

        /// <summary>
        /// 大图
        /// 添加并继续添加
        /// </summary>
        public void BtnContinueClick()
        {
            BtnAddIsEnabled = false;
            //数据验证
            if (string.IsNullOrEmpty(Model.ThemesText))
            {
                ErrorMessage = "标签不能为空";
                return;
            }
            if (Add())
            {
                MessageDialog messageDialog = new MessageDialog("提示", "保存成功，请继续添加",
                    MessageDialog.DialogType.SUCCESS, 10000000);
                messageDialog.ShowDialog();
                // 重新打开页面
                Model = new BigImageModel();
                ErrorMessage = "";
                ListViewModel.Loading();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Init resets the error, the model and the add flag; the new Model raises a change
            // notice so the view rebinds.
            ErrorMessage = string.Empty;
            Model = new BigImageModel();
            BtnAddIsEnabled = false;
        }

        /// <summary>
        /// 选择生效时间 反显示
        /// </summary>
        /// <param name="arg"></param>
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            // The latest arg replaces any earlier one; Add and GetEntity both read its Binders.
            _selecteEffectArg = arg;
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <returns>是否成功</returns>
        private bool Add()
        {
            try
            {
                string message;
                //业务检查绑定数量上限
                BindSetModel bsm = new BindSetModel(MaterialType.BIGIMAGE);
                // Add needs a selection to have arrived; without one, reading Binders throws and
                // the catch below turns it into an error message.
                if (bsm.CheckBindedSetCount(_selecteEffectArg.Binders, out message))
                {
                    //执行插入
                    var dbKey = BAccount.GetDBKey();
                    BigImageEntity entity = GetEntity();
                    // Validation uses the current account's domains; any result other than Success
                    // is mapped to text and nothing is inserted.
                    ErrorCode err = ModelService.BigImageValue.Validate(entity, BAccount.CurrentAccount.domains, true);
                    if (err != ErrorCode.Success)
                    {
                        ErrorMessage = ModelService.ErrorCodeMessage.GetMessage(err);
                        return false;
                    }
                    else
                    {
                        IBigImageBusiness BigImage = IoC.Get<IBigImageBusiness>();
                        // Success is reported once Insert returns without throwing; any exception
                        // from it falls to the catch.
                        BigImage.Insert(dbKey, entity);
                        return true;
                    }
                }
                else
                {
                    MessageDialog kdialog = new MessageDialog("错误", message, MessageDialog.DialogType.SUCCESS);
                    kdialog.ShowDialog();
                    // The log records a fixed text, while the user sees the message filled by
                    // CheckBindedSetCount.
                    _log.ErrorFormat("添加大图错误：{0}", "已达绑定上限");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors from the limit check, the picture copy in GetEntity and the insert all
                // end here, so callers neither close nor reset the form.
                _log.ErrorFormat("添加大图错误：{0}", ex.Message);
                ErrorMessage = "添加大图错误：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns></returns>
        private BigImageEntity GetEntity()
        {
            BigImageEntity entity = new BigImageEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.ONLINE;
            entity.DeviceType = DeviceType.APP;

            // Both times share one local timestamp, so a new entity starts with equal create and
            // update times.
            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            entity.MaterialType = MaterialType.BIGIMAGE;
            entity.Themes = Model.Themes;

            entity.PicVisitUrl = Model.PicVisitUrl;

            // The user's chosen file is not stored; a copy is made and its path saved. When no
            // picture was chosen, BigPic is left unset.
            string bigPicPath = Model.BigPic;
            if (!string.IsNullOrEmpty(bigPicPath))
            {
                // Copies are kept per account under local application data. For example, account
                // 42 and "C:\pics\a.jpg" give "<LocalAppData>\RalveDor\Attach\imgs\42\<guid>_a.jpg".
                string dirName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\");
                // The 32-digit GUID prefix keeps copies distinct even when two source files share
                // a name.
                string fileName = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(bigPicPath);
                // dirName already ends with a backslash, so plain concatenation builds the account
                // folder path.
                string newPicPath = dirName + BAccount.CurrentAccount.AccountID.ToString() + "\\" + fileName;
                MyPicUtils.CopyPicWithMobileEnabled(bigPicPath, newPicPath);
                entity.BigPic = newPicPath;
            }

            // The effect bindings chosen earlier are turned into the entity's material style
            // groups.
            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);

            return entity;
        }
    }
}
