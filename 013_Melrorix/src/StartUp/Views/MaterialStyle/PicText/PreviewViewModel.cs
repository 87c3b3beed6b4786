/*
 * Loads one stored picture text record so it can be shown without editing. Init takes ids,
 * resolves the current account's database key and asks the picture text business service for the
 * matching shadow records. It wraps the first match in a PicTextModel and sets whether the audit
 * failure reason is visible. With no match, a message dialog is shown and Model is left unchanged.
 */
using static Melrorix.StartUp.Controls.MessageDialog;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Caliburn.Micro;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Core.EffectBind;
using Autofac;
using Autofac.Core;

namespace Melrorix.StartUp.Views.MaterialStyle.PicText
{
    public class PreviewViewModel : BaseViewModel, ISingleInstance
    {
        public PicTextModel Model { get; set; }

        public System.Windows.Visibility FailedVisibility { get; set; }

        public PreviewViewModel()
        {
        }
        protected override void OnViewAttached(Object view, Object context)
        {
            base.OnViewAttached(view, context);
        }

        #region method
        public void BtnCloseClick()
        {
            TryClose(false);
        }

        public void Init(IEnumerable<long> ids)
        {
            var dbKey = BAccount.GetDBKey();
            var ShadowModels = IoC.Get<IPicTextBusiness>().GetShadowListByIds(dbKey, ids);
            if (!ShadowModels.Any())
            {
                ShowMessageDialog("影子图文", "影子图文不存在", DialogType.MESSAGE);
                return;
            }

            // Only the first match is used, and it must be a PicTextEntity, otherwise the cast
            // throws.
            this.Model = new PicTextModel((PicTextEntity)ShadowModels.First());
            // Shown only when the audit failure reason has text.
            FailedVisibility = string.IsNullOrEmpty(Model.AuditFailedReason) ? Visibility.Collapsed : Visibility.Visible;
        }
        #endregion
    }
}
