/*
 * Backs a form for entering one short subchain: up to four chain names and four URLs, which are
 * copied into a SubchainShortModel as the user types or leaves a box. Name edits and the group
 * toggle push the model to the shared style browser so the preview follows the input. Save and
 * continue both run Model.Normalization and then Add, which needs an effect chosen through
 * SelecteEffectCallback, checks the binding limit, validates against the current account's domains
 * and inserts the entity. On success the subchain list is reloaded, and then either the owning add
 * window closes or the form is cleared for the next entry.
 */
using System.Windows.Controls;
using Melrorix.StartUp.Controls;
using Caliburn.Micro;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Interfaces;
using Melrorix.Framework;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.Windows.Input;
using System.Windows;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Subchain
{
    /// <summary>
    /// The form is a page inside ShortAddViewModel, which must be assigned to Owner before any
    /// navigation or save button is used. Init must run before input so that Model exists.
    /// </summary>
    public class ShortInputViewModel : BaseViewModel, ISingleInstance
    {
        public ListViewModel SubchainViewModel
        {
            get
            {
                // The list view model is resolved from the container on first use and cached, so
                // later reloads reuse that same instance.
                if (_subchainViewModel == null)
                {
                    _subchainViewModel = IoC.Get<ListViewModel>();
                }
                return _subchainViewModel;
            }
        }

        public Melrorix.StartUp.Views.Subchain.Add.ShortAddViewModel Owner { get; set; }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                NotifyOfPropertyChange(() => ErrorMessage);
            }
        }

        public SubchainShortModel Model
        {
            get { return model; }
            set
            {
                model = value;
                NotifyOfPropertyChange(() => Model);
            }
        }

        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        public ShortChainStyleBrowserViewModel StyleBrowserViewModel
        {
            // This is resolved from the container on every access rather than cached here.
            get { return IoC.Get<ShortChainStyleBrowserViewModel>(); }
        }

        ILogService _log = IoC.Get<ILogService>();
        /// <summary>
        /// Holds the code from the last validation run; ErrorCode.NULL means the entity passed.
        /// </summary>
        MelrorixEnum.ErrorCode errcode;

        private string _errorMessage = string.Empty;
        private SubchainShortModel model;
        private ListViewModel _subchainViewModel;
        private SelecteEffectArg _selecteEffectArg;
        private Screen _contentViewModel;

        public ShortInputViewModel()
        {


        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void RbIsGroupCheckedChanged(object sender)
        {
            // Only refreshes the preview; the material type that follows from IsGroup is applied
            // later in Add.
            this.StyleBrowserViewModel.ShowSubchain(Model);
        }

        public void TextChanged(object sender)
        {
            TextBox tb = sender as TextBox;
            // Each name box is matched by its control Name, so a TextBox with any other name
            // updates nothing but still refreshes the preview below.
            if (tb.Name == "ChainName1")
            {
                Model.ChainName1 = tb.Text;
            }
            else if (tb.Name == "ChainName2")
            {
                Model.ChainName2 = tb.Text;
            }
            else if (tb.Name == "ChainName3")
            {
                Model.ChainName3 = tb.Text;
            }
            else if (tb.Name == "ChainName4")
            {
                Model.ChainName4 = tb.Text;
            }
            this.StyleBrowserViewModel.ShowSubchain(Model);
        }

        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The event args are not read by the lost-focus handler, so passing null lets
                // Enter commit a URL exactly as leaving the box would.
                TextBox_LostFocus(sender, null);
            }
        }

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb.Name == "ChainUrl1")
            {
                // Ideographic full stops typed by the user are turned into ASCII periods before
                // MyTools.GetFormatUrl formats the address. URLs are stored only on lost focus or
                // Enter, not on every keystroke, and they do not refresh the preview.
                Model.ChainUrl1 = MyTools.GetFormatUrl(tb.Text.Replace("。", "."));
            }
            else if (tb.Name == "ChainUrl2")
            {
                Model.ChainUrl2 = MyTools.GetFormatUrl(tb.Text.Replace("。", "."));
            }
            else if (tb.Name == "ChainUrl3")
            {
                Model.ChainUrl3 = MyTools.GetFormatUrl(tb.Text.Replace("。", "."));
            }
            else if (tb.Name == "ChainUrl4")
            {
                Model.ChainUrl4= MyTools.GetFormatUrl(tb.Text.Replace("。", "."));
            }
        }

        public void BtnGoPre()
        {
            Owner.GoPre();
        }

        public void BtnCloseClick() {
            Owner.BtnCloseClick();
        }

        public void BtnModifyClick()
        {
            // A false result from Normalization stops the save before Add is reached, so nothing
            // is inserted or validated.
            if (!Model.Normalization())
            {
                ErrorMessage = "请规范填写";
                return;
            }
            if (Add())
            {
                var mbox = new MessageDialog("提示", "校验通过，子链信息添加至列表，同时关闭窗口", MessageDialog.DialogType.SUCCESS,10000000);
                mbox.ShowDialog();
                // The list is reloaded before the owner window closes, so the new subchain is
                // already shown when control returns to the list.
                SubchainViewModel.Loading();
                Owner.TryClose(true);
            }
        }

        public void BtnContinueClick()
        {
            if (!Model.Normalization())
            {
                ErrorMessage = "请规范填写";
                return;
            }
            if (Add())
            {
                var mbox = new MessageDialog("提示", "保存成功，请继续添加", MessageDialog.DialogType.SUCCESS,10000000);
                mbox.ShowDialog();
                // The model is cleared and the preview redrawn for the next entry.
                // _selecteEffectArg is not reset, so the chosen effect carries over to later
                // saves.
                Model.Clear();
                this.StyleBrowserViewModel.ShowSubchain(Model);
                SubchainViewModel.Loading();
            }
        }

        public void Init(bool isGroup)
        {
            ErrorMessage = string.Empty;
            Model = new SubchainShortModel();

            // A group chain maps to MaterialType.Word and a single one to ShortWord; Add applies
            // the same mapping again from Model.IsGroup at save time.
            var type = isGroup ? MaterialType.Word : MaterialType.ShortWord;
            Model.SetMaterialType(type);
            Model.Clear();
        }

        /// <summary>
        /// 特效选择返回
        /// </summary>
        /// <param name="arg"></param>
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            // 选择结果：_selecteEffectArg
            _selecteEffectArg = arg;
        }

        bool Add()
        {
            try
            {
                // The type is taken again here because the user may have flipped the group option
                // after Init.
                var type = Model.IsGroup == true ? MaterialType.Word : MaterialType.ShortWord;
              Model.SetMaterialType(type);
              // _selecteEffectArg is set only by SelecteEffectCallback; if no effect was chosen it
              // is null here, and the form shows a message and the save returns false.
              if (_selecteEffectArg == null)
              {
                  ErrorMessage = "请选择特效";
                  return false;
              }
              // The entity is built from the selected binders before any check, and the same
              // binders are then counted against the limit.
              var entity = Model.GetEntity(_selecteEffectArg.Binders);
              string message;
                var bindSetModel = new BindSetModel(type);
                //检查绑定集合数量
                if (!bindSetModel.CheckBindedSetCount(_selecteEffectArg.Binders, out message))
                {
                    var msgbox = new MessageDialog("错误", message, MessageDialog.DialogType.WARNING);
                    msgbox.ShowDialog();
                    _log.ErrorFormat("添加子链错误：{0}", "已达绑定上限");
                    return false;
                }

                // 验证
                errcode = SubchainValue.Validate(entity, BAccount.CurrentAccount.domains);
                if (errcode != MelrorixEnum.ErrorCode.NULL) {
                    ErrorMessage = ErrorCodeMessage.GetMessage(errcode);
                    return false;
                }

                ErrorMessage = string.Empty;
                DBKey dbKey = BAccount.GetDBKey();
                // The single entity is wrapped in an array for the batch insert, using the key of
                // the current account's database.
                IoC.Get<ISubchainBusiness>().InsertList(dbKey, new SubchainEntity[] { entity }, false);
                return true;
            }
            catch (System.Exception e)
            {
                // Any exception in the checks or the insert is logged and shown on the form, and
                // false is returned, so neither button handler reloads the list or closes the
                // window.
                this._log.ErrorFormat("添加子链错误：{0}", e.Message);
                ErrorMessage = "添加子链错误：" + e.Message;
                return false;
            }
        }
    }
}
