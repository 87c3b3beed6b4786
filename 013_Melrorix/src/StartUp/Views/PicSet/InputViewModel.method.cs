/*
 * Handles the input view's events and turns the form into a saved picture set. Visit-URL text
 * boxes are normalised when they lose focus or when Enter is pressed. The result is written into
 * the picture item whose number follows the box's name. Both add buttons call Add, which checks
 * the bind count of the selected effects, builds an entity from Model, validates it against the
 * account's domains and inserts it. On success, one button closes the owner dialog and the other
 * resets the form for another entry. While the entity is built, each chosen picture file is copied
 * into a per-account local folder and its MD5 is stored.
 */
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Controls;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.ModelService;
using System.Windows.Controls;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models;


namespace Melrorix.StartUp.Views.PicSet
{
    public partial class InputViewModel : BaseViewModel, ISingleInstance
    {
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            var textBox = (TextBox)sender;
            switch (textBox.Name)
            {
            }
        }

        public void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Pressing Enter commits the URL the same way as leaving the box. The event args
                // are passed as null, which is harmless because TextBox_LostFocus never reads
                // them.
                TextBox_LostFocus(sender, null);
            }
        }

        public void TextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            if (tb.Name.StartsWith("TbVisitUrl"))
            {
                var formatedUrl = MyTools.GetFormatUrl(tb.Text);
                // The text is only written back when normalising changed it, so an unchanged box
                // is not rewritten.
                if (formatedUrl != tb.Text)
                {
                    tb.Text = formatedUrl;
                }
                // The box name carries the picture number, e.g. "TbVisitUrl2" gives 2. A
                // non-numeric suffix would make int.Parse throw.
                var picNumber = int.Parse(tb.Name.Substring("TbVisitUrl".Length));
                Model.GetPicItemModel(picNumber).PicVisitUrl = formatedUrl;
            }
        }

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
            // The button is disabled before the attempt. On failure Add has already set
            // ErrorMessage or shown a dialog.
            if (Add())
            {
                var msg = new MessageDialog("提示", "校验通过，图集信息添加至列表，同时关闭窗口", MessageDialog.DialogType.SUCCESS, 10000000);
                msg.ShowDialog();
                // The list is reloaded before the owner closes, so the new set is listed when the
                // dialog is gone.
                ListViewModel.Loading();
                this.Owner.TryClose(true);
            }
        }

        public void BtnContinueClick()
        {
            BtnAddIsEnabled = false;
            if (Add())
            {
                var msg = new MessageDialog("提示", "保存成功，请继续添加", MessageDialog.DialogType.SUCCESS, 10000000);
                msg.ShowDialog();
                // A fresh model clears the form. _selecteEffectArg is kept, so the next entry
                // reuses the same effect selection.
                this.Model = new Melrorix.StartUp.Core.Models.PicSetModel();
                this.ErrorMessage = "";
                ListViewModel.Loading();
            }
        }

        public void Init()
        {
            ErrorMessage = string.Empty;
            Model = new Melrorix.StartUp.Core.Models.PicSetModel();
            BtnAddIsEnabled = false;
        }

        public void SelecteEffectCallback(Melrorix.StartUp.Core.Models.Args.SelecteEffectArg arg)
        {
            _selecteEffectArg = arg;
        }

        private bool Add()
        {
            try
            {
                string msg;
                // The bind-count check runs first. Validation and insertion only happen when it
                // passes, and otherwise its message is shown.
                if (new BindSetModel(MaterialType.PicSet).CheckBindedSetCount(_selecteEffectArg.Binders, out msg))
                {
                    var key = BAccount.GetDBKey();
                    var entity = GetEntity();
                    // Any code other than NONE is turned into user text, and nothing is inserted.
                    var result = PicSetValue.Validate(entity, BAccount.CurrentAccount.domains, true);
                    if (result != RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE)
                    {
                        ErrorMessage = ErrorCodeMessage.GetMessage(result);
                        return false;
                    }

                    IoC.Get<IPicSetBusiness>().Insert(key, entity);
                    return true;
                }
                else
                {
                    var msgUI = new MessageDialog("错误", msg, MessageDialog.DialogType.SUCCESS);
                    msgUI.ShowDialog();
                    _log.ErrorFormat("添加图集错误：{0}", "已达绑定上限");
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                _log.ErrorFormat("添加图集错误：{0}", ex.Message);
                ErrorMessage = "添加图集错误：" + ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 从Model 获取 Entity
        /// </summary>
        /// <returns></returns>
        private PicSetEntity GetEntity()
        {
            var entity = new PicSetEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.ADMIN;
            entity.DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType.BOTH;
            // One timestamp is read and assigned to both fields, so a new set has equal create and
            // update times.
            entity.CreateTime = entity.UpdateTime = System.DateTime.Now;
            entity.MaterialType = MaterialType.PicSet;
            entity.Pic1 = GetPicItem(this.Model.Pic1);
            entity.Pic2 = GetPicItem(this.Model.Pic2);
            entity.Pic3 = GetPicItem(this.Model.Pic3);
            if (!string.IsNullOrEmpty(Model.ThemesText) )
            {
                // Splitting on CR and LF with empty entries removed turns "a\r\nb" into two
                // themes, "a" and "b". With empty text, Themes is left unset.
                entity.Themes = Model.ThemesText.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            }
            // The selected effect bindings are attached to the entity, so an effect selection is
            // required here too.
            entity.GetMaterialStyleGrpList(_selecteEffectArg.Binders);
            return entity;
        }

        private PicSetPictureItem GetPicItem(PicSetPictureItemModel itemModel)
        {
            var picItem = new PicSetPictureItem()
            {
                Pic = itemModel.Pic,
                PicVisitUrl = itemModel.PicVisitUrl,
                PicTag = ColumnState.NONE
            };

            // A picture with no file path still keeps its visit URL, but it gets no copy and no
            // MD5.
            if (!string.IsNullOrEmpty(picItem.Pic))
            {
                #region 图片转存、获取MD5值

                string originalMobile = picItem.Pic;
                if (!string.IsNullOrEmpty(originalMobile))
                {
                    //目标文件地址
                    var targetMobilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\");
                    // Example: "C:\p\photo.jpg" becomes 32 hex digits from the GUID, then
                    // "_photo.jpg".
                    var fileName = System.Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(originalMobile);
                    // The copy takes the source file name under a unique prefix, so two sources
                    // with the same name for one account keep two copies.
                    var targetMobile = targetMobilePath + RENNOTIA.Bll.BAccount.CurrentAccount.AccountID.ToString()
                    + "\\" + fileName;
                    //拷贝、改名
                    RENNOTIA.Common.MyPicUtils.CopyPicWithMobileEnabled(originalMobile, targetMobile);
                    // The item now points at the local copy instead of the source. The MD5 is
                    // computed from that copy.
                    picItem.Pic = targetMobile;
                    picItem.PicMd5 = MyPicUtils.GetMD5HashFromFile(picItem.Pic);
                }
                #endregion
            }


            return picItem;
        }
    }
}
