/*
 * Shows a read-only preview of one shadow big-image record loaded by id, with the audit failure
 * area visible only when a reason exists.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.BigImage;
using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Melrorix.StartUp.Views.MaterialStyle.BigImage
{
    public class PreviewViewModel : BaseViewModel, ISingleInstance
    {
        public BigImageModel Model { get; set; }
        public Visibility FailedVisibility { get; set; }

        public PreviewViewModel()
        {
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void BtnCloseClick()
        {
            TryClose(false);
        }

        public void Init(IEnumerable<long> ids)
        {
            var dbKey = BAccount.GetDBKey();
            var srvShadow =IoC.Get<IBigImageBusiness>();
            // The big-image service is cast to IShadowBusiness to read shadow records, so the cast
            // throws if the registered service does not implement that interface.
            var shadows = ((IShadowBusiness)srvShadow).GetShadowListByIds(dbKey,ids);
            if (!shadows.Any())
            {
                // When no record matches, a message is shown, and Model and FailedVisibility keep
                // their previous values.
                ShowMessageDialog("影子单图", "影子单图不存在", MessageDialog.DialogType.MESSAGE);
                return;
            }

            // Only the first record is previewed, even when several ids match.
            var shadow = shadows.First();
            Model = new BigImageModel((BigImageEntity)shadow);

            FailedVisibility = string.IsNullOrEmpty(Model.AuditFailedReason) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
