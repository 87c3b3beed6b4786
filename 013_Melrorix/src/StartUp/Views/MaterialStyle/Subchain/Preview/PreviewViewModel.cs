/*
 * Shows a read-only preview of one shadow subchain. Init loads shadow entities by id under the
 * current account key and wraps the first one in a SubchainModel. It then sets the visibility
 * flags from the model's material type and audit-failure reason, and copies up to four subchain
 * items into Item1 to Item4. The view binds to these properties, so Init must run before the
 * dialog is shown. If no entity matches, a message is shown and every property keeps its earlier
 * value.
 */
using Caliburn.Micro;
using static Melrorix.StartUp.Controls.MessageDialog;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Melrorix.StartUp.Views.MaterialStyle.Subchain.Preview
{
    public class PreviewViewModel : BaseViewModel, ISingleInstance
    {

        /// <summary>
        /// 当前影子子链实体
        /// </summary>
        public SubchainModel Model { get; set; }

        /// <summary>
        /// 子链1
        /// </summary>
        public SubchainItemModel Item1 { get; set; }

        /// <summary>
        /// 子链2
        /// </summary>
        public SubchainItemModel Item2 { get; set; }

        /// <summary>
        /// 子链3
        /// </summary>
        public SubchainItemModel Item3 { get; set; }

        /// <summary>
        /// 子链4
        /// </summary>
        public SubchainItemModel Item4 { get; set; }

        /// <summary>
        /// 审核失败可见
        /// </summary>
        public Visibility FailedVisibility { get; set; }

        /// <summary>
        /// 内容可见
        /// </summary>
        public Visibility ContentVisibility { get; set; }

        /// <summary>
        /// 子链2，3行可见
        /// </summary>
        public Visibility Group2Visibility { get; set; }

        /// <summary>
        /// 子链3行可见
        /// </summary>
        public Visibility Group3Visibility { get; set; }

        /// <summary>
        /// 子链4行可见
        /// </summary>
        public Visibility Group4Visibility { get; set; }

        /// <summary>
        /// Empty constructor; all state is set later by Init.
        /// </summary>
        public PreviewViewModel()
        {

        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }

        public void BtnCloseClick()
        {
            // Closes the dialog with a false result.
            TryClose(false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(IEnumerable<long> ids)
        {
            DBKey dbKey = BAccount.GetDBKey();
            // The key is read on each call, so the lookup uses the account current at that moment.
            var entities = IoC.Get<ISubchainBusiness>().GetShadowListByIds(dbKey, ids);
            if (!entities.Any())
            {
                // When no shadow matches the ids, Init returns after the message, and Model and
                // the items stay as an earlier call left them.
                ShowMessageDialog("影子子链", "影子子链不存在", DialogType.MESSAGE);
                return;
            }
            // Only the first entity is used, even when several ids are passed.
            Model = new SubchainModel((SubchainEntity)entities.First());
            // The failure row shows only when an audit-failed reason is present; null and empty
            // strings both hide it.
            FailedVisibility = string.IsNullOrEmpty(Model.AuditFailedReason) ? Visibility.Collapsed : Visibility.Visible;
            // Text and picture links show a single item row, with content shown only for text
            // links. Other types show rows two and three, content only for pic-text links, and row
            // four only for mobile pictures. For example, MobilePic gives rows two to four visible
            // and content collapsed.
            if (Model.MaterialType == MaterialType.TextLink || Model.MaterialType == MaterialType.PicLink)
            {
                ContentVisibility = Model.MaterialType == MaterialType.TextLink ? Visibility.Visible : Visibility.Collapsed;
                Group2Visibility = Visibility.Collapsed;
                Group3Visibility = Visibility.Collapsed;
                Group4Visibility = Visibility.Collapsed;
            }
            else
            {
                ContentVisibility = Model.MaterialType == MaterialType.PicTextLink ? Visibility.Visible : Visibility.Collapsed;
                Group2Visibility = Visibility.Visible;
                Group3Visibility = Visibility.Visible;
                Group4Visibility = Model.MaterialType == MaterialType.MobilePic ? Visibility.Visible : Visibility.Collapsed;
            }
            SetSubchainItemModel();
        }

        #region Private Method

        /// <summary>
        /// 设置子链模型
        /// </summary>
        private void SetSubchainItemModel()
        {
            // Up to four items fill Item1 to Item4 in list order; extra items are ignored, and
            // item slots beyond the list are reset to empty items because this view model is a
            // single instance.
            var itemList = Model.Entity.SubchainItemList.ToArray();
            Item1 = new SubchainItemModel();
            Item2 = new SubchainItemModel();
            Item3 = new SubchainItemModel();
            Item4 = new SubchainItemModel();

            if (itemList.Length != 0)
            {
                var item = itemList[0];
                // Each filled slot copies only name, content and URL from the entity item.
                Item1 = new SubchainItemModel() { ItemName = item.Name, ItemContent = item.Content, URL = item.URL };
            }

            if (itemList.Length > 1)
            {
                var item = itemList[1];
                Item2 = new SubchainItemModel() { ItemName = item.Name, ItemContent = item.Content, URL = item.URL };
            }

            if (itemList.Length > 2)
            {
                var item = itemList[2];
                Item3 = new SubchainItemModel() { ItemName = item.Name, ItemContent = item.Content, URL = item.URL };
            }

            if (itemList.Length > 3)
            {
                var item = itemList[3];
                Item4 = new SubchainItemModel() { ItemName = item.Name, ItemContent = item.Content, URL = item.URL };
            }
        }
        #endregion
    }
}
