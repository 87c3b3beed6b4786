/*
 * Edits the tags of one big-image record. Init hands over the model, which the confirm button
 * reads without a null check, so Init must run first. Confirm splits the text into tags, validates
 * the entity against the account's domains, saves it, refreshes the model and closes.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Windows;

namespace Melrorix.StartUp.Views.MaterialStyle.BigImage.Edit
{
    public class EditThemesViewModel : BaseViewModel, ISingleInstance
    {
        public BigImageModel Model { get; set; }

        public EditThemesViewModel()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void BtnConfirmClick()
        {
            // Empty text stops here with a warning and nothing is saved, but text of only spaces
            // passes.
            if (string.IsNullOrEmpty(Model.ThemesText))
            {
                ShowWarningMessage("标签不能为空");
                return;
            }

            var entity = Model.Entity;
            // Each CRLF-separated line becomes one tag and blank lines are dropped, so
            // "a\r\n\r\nb" gives two tags, while text joined by a bare "\n" stays one tag.
            entity.Themes = Model.ThemesText.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            RENNOTIA.Model.MelrorixEnum.ErrorCode resultCode = RENNOTIA.Bll.ModelService.BigImageValue.Validate(entity, BAccount.CurrentAccount.domains, false);
            // The validation code is stored on the entity, and the update below runs whatever code
            // is returned.
            entity.LocalState = resultCode;

            var dbKey = BAccount.GetDBKey();
            IoC.Get<IBigImageBusiness>().UpdateContent(dbKey, new BigImageEntity[] { entity });

            Model.Reloading();

            TryClose();
        }

        public void BtnCloseClick()
        {
            TryClose();
        }

        public void Init(BigImageModel model)
        {
            Model = model;
        }
    }
}
