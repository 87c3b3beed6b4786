/*
 * Edits the theme list of one single-image record, and Init must supply the model before either
 * button is used, since BtnConfirmClick reads and writes it. Confirm turns the multi-line text
 * into themes, revalidates the entity against the current account's domains, stores the result and
 * closes the dialog; Close only closes it.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Interfaces;
using System;
using System.Collections.Generic;

namespace Melrorix.StartUp.Views.MaterialStyle.SingleImage.Edit
{
    public class EditThemesViewModel : BaseViewModel, ISingleInstance
    {
        public SingleImageModel Model { get; set; }
        public EditThemesViewModel()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        #region 按钮事件

        public void BtnConfirmClick()
        {
            if (string.IsNullOrEmpty(Model.ThemesText))
            {
                ShowWarningMessage("标签不能为空");
                return;
            }
            var entity = Model.Entity as SingleImageEntity;
            // Only CRLF separates themes and empty lines are dropped, so "a\r\n\r\nb" gives two
            // themes; a line holding only spaces is kept.
            entity.Themes = Model.ThemesText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var validate = SingleImageValue.Validate(entity,BAccount.CurrentAccount.domains);
            entity.LocalState = validate;
            var dbKey = BAccount.GetDBKey();
            IoC.Get<ISingleImageBusiness>().UpdateContent(dbKey, new List<SingleImageEntity> { entity });
            Model.Reloading();
            this.TryClose();            
        }

        public void BtnCloseClick()
        {
            this.TryClose();
        }

        #endregion

        public void Init(SingleImageModel model)
        {
            Model = model;
        }
    }



}
