/*
 * Loads one stored picture-set record so it can be shown without editing. Init resolves the
 * current account's database key and asks the picture-set business service for the shadow records
 * matching the given ids. It wraps the first match in a PicSetModel and decides whether the
 * failure-reason area is shown. If nothing matches, a message dialog appears and Model keeps its
 * previous value.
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

namespace Melrorix.StartUp.Views.MaterialStyle.PicSet
{
    public class PreviewViewModel : BaseViewModel, ISingleInstance
    {
        public PicSetModel Model { get; set; }

        public Visibility FailedVisibility { get; set; }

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
            var ShadowModels = IoC.Get<IPicSetBusiness>().GetShadowListByIds(dbKey, ids);
            if (!ShadowModels.Any())
            {
                ShowMessageDialog("影子图文", "影子图文不存在", DialogType.MESSAGE);
                return;
            }

            // When several ids match, only the first record is used. It must be a PicSetEntity, or
            // the cast throws.
            this.Model = new PicSetModel((PicSetEntity)ShadowModels.First());
            // The area is Collapsed when the audit failure reason is null or empty, and Visible
            // otherwise.
            FailedVisibility = string.IsNullOrEmpty(Model.AuditFailedReason) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }
        #endregion
    }
}
