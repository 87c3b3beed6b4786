/*
 * Edits and saves a single long subchain with up to three names, contents and URLs, previewing
 * each change through LongChainStyleBrowserViewModel. Text events write straight into Model, and
 * the effect selection arrives earlier through SelecteEffectCallback. Add needs that selection: it
 * sets the material type from IsGroup, checks the bind limit, validates against the account's
 * domains, then inserts. BtnModifyClick and BtnContinueClick share the same normalise-then-Add
 * gate. After success, the first closes the owner window and the second clears the form for
 * another entry.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Views.Subchain.Add;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melrorix.StartUp.Views.Subchain
{
    public class LongInputViewModel : BaseViewModel, ISingleInstance
    {
        /// <summary>
        /// Keeps the last validation result produced inside Add.
        /// </summary>
        ErrorCode errcode;

        private ILogService _log = Caliburn.Micro.IoC.Get<ILogService>();
        private ListViewModel _subchainViewModel;
        /// <summary>
        /// Resolved once from the container and reloaded after each successful insert so the list
        /// shows the new row.
        /// </summary>
        public ListViewModel SubchainViewModel
        {
            get
            {
                if (_subchainViewModel == null)
                {
                    _subchainViewModel = Caliburn.Micro.IoC.Get<ListViewModel>();
                }
                return _subchainViewModel;
            }
        }
        public LongAddViewModel Owner { get; set; }

        private string _errorMessage = string.Empty;
        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
            set
            {
                this._errorMessage = value;
                base.NotifyOfPropertyChange(() => this.ErrorMessage);
            }
        }

        private SubchainLongModel model;

        public SubchainLongModel Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
                base.NotifyOfPropertyChange(() => this.Model);
            }
        }

        public LongInputViewModel()
        {
            this.Model = new SubchainLongModel();
        }

        /// <summary>
        /// The Model instance is kept, but each attach resets its material type to 长子链, clears its
        /// fields and drops any old error text.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            this.ErrorMessage = string.Empty;
            Model.SetMaterialType(MaterialType.长子链);
            Model.Clear();
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached in a field.
        /// </summary>
        public LongChainStyleBrowserViewModel StyleBrowserViewModel
        {
            get
            {
                return Caliburn.Micro.IoC.Get<LongChainStyleBrowserViewModel>();
            }
        }

        #region 事件
        public void RbIsGroupCheckedChanged(object sender)
        {
            StyleBrowserViewModel.ShowSubchain(this.Model);
        }

        /// <summary>
        /// The sender's Name picks which Model field receives the text. An unrecognised name
        /// changes nothing, but the preview still refreshes.
        /// </summary>
        public void TextChanged(object sender)
        {
            TextBox txt = sender as TextBox;
            if (txt.Name == "ChainName1")
            {
                this.Model.ChainName1 = txt.Text;
            }
            else if (txt.Name == "ChainName2")
            {
                this.Model.ChainName2 = txt.Text;
            }
            else if (txt.Name == "ChainName3")
            {
                this.Model.ChainName3 = txt.Text;
            }
            else if (txt.Name == "ChainContent1")
            {
                this.Model.ChainContent1 = txt.Text;
            }
            else if (txt.Name == "ChainContent2")
            {
                this.Model.ChainContent2 = txt.Text;
            }
            else if (txt.Name == "ChainContent3")
            {
                this.Model.ChainContent3 = txt.Text;
            }
            StyleBrowserViewModel.ShowSubchain(this.Model);
        }

        /// <summary>
        /// Enter commits a URL the same way losing focus does. The null event args are never read
        /// by TextBox_LostFocus.
        /// </summary>
        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TextBox_LostFocus(sender, null);
            }
        }

        public void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txt = sender as TextBox;

            if (txt.Name == "ChainUrl1")
            {
                // Ideographic full stops are turned into ASCII dots before MyTools.GetFormatUrl
                // formats the value.
                Model.ChainUrl1 = MyTools.GetFormatUrl(txt.Text.Replace("。", "."));
            }
            else if (txt.Name == "ChainUrl2")
            {
                Model.ChainUrl2 = MyTools.GetFormatUrl(txt.Text.Replace("。", "."));
            }
            else if (txt.Name == "ChainUrl3")
            {
                Model.ChainUrl3 = MyTools.GetFormatUrl(txt.Text.Replace("。", "."));
            }
        }

        public void BtnCloseClick()
        {
            Owner.BtnCloseClick();
        }

        /// <summary>
        /// If Normalization returns false, only the error text is set and nothing is inserted.
        /// </summary>
        public void BtnModifyClick()
        {
            if (!Model.Normalization())
            {
                ErrorMessage = "请规范填写";
                return;
            }

            if (Add())
            {
                MessageDialog dialog = new MessageDialog("提示", "校验通过，子链信息添加至列表，同时关闭窗口", MessageDialog.DialogType.SUCCESS, 10000000);
                dialog.ShowDialog();

                // Runs after the modal dialog is dismissed: the list reloads, then the owner
                // window closes.
                SubchainViewModel.Loading();
                Owner.BtnCloseClick();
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
                MessageDialog dialog = new MessageDialog("提示", "保存成功，请继续添加", MessageDialog.DialogType.SUCCESS, 10000000);
                dialog.ShowDialog();

                // The window stays open and only the form is reset, so several subchains can be
                // added in one session.
                Model.Clear();

                SubchainViewModel.Loading();
            }
        }

        #endregion

        /// <summary>
        /// Replaces Model with a fresh instance. isGroup true selects 短子链 and false selects 短子链_不定.
        /// </summary>
        public void Init(bool isGroup)
        {
            ErrorMessage = string.Empty;
            this.Model = new SubchainLongModel();
            MaterialType materialType = isGroup ? MaterialType.短子链 : MaterialType.短子链_不定;
            Model.SetMaterialType(materialType);
            Model.Clear();
        }

        SelecteEffectArg _selecteEffectArg;
        /// <summary>
        /// Stored for Add, which reads its Binders. If no selection has arrived, the null access is
        /// caught by Add's catch block and reported as an error.
        /// </summary>
        public void SelecteEffectCallback(SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        private bool Add()
        {
            try
            {
                // The material type is recomputed from IsGroup at save time, overriding whatever
                // OnViewAttached or Init set earlier.
                MaterialType materialType = Model.IsGroup ? MaterialType.长子链 : MaterialType.长子链_不定;
                Model.SetMaterialType(materialType);

                var entity = Model.GetEntity(_selecteEffectArg.Binders);

                BindSetModel bsm = new BindSetModel(materialType);

                string msg;
                // When the bind limit is already reached, msg is shown in a dialog, the failure is
                // logged and nothing is inserted.
                if (bsm.CheckBindedSetCount(_selecteEffectArg.Binders, out msg))
                {
                    //验证
                    errcode = SubchainValue.Validate(entity, BAccount.CurrentAccount.domains);
                    // Any code other than 成功 stops the insert and shows the mapped message in the
                    // form.
                    if (errcode != ErrorCode.成功)
                    {
                        ErrorMessage = ErrorCodeMessage.GetMessage(errcode);
                        return false;
                    }
                    ErrorMessage = string.Empty;

                    // The key comes from the current account, and the entity is inserted as a
                    // one-element batch.
                    DBKey dbKey = BAccount.GetDBKey();

                    //插入记录
                    Caliburn.Micro.IoC.Get<ISubchainBusiness>().InsertList(dbKey, new SubchainEntity[] { entity }, false);
                    return true;
                }
                else
                {
                    MessageDialog dialog = new MessageDialog("错误", msg, MessageDialog.DialogType.SUCCESS);
                    dialog.ShowDialog();
                    _log.ErrorFormat("添加子链错误：{0}", "已达绑定上限");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure in conversion, checking or insertion is logged, shown in
                // ErrorMessage and returned as false.
                _log.ErrorFormat("添加子链错误：{0}", ex.Message);
                ErrorMessage = "添加子链错误：" + ex.Message;
                return false;
            }
        }
    }
}
