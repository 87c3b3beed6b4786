/*
 * Lets the user set one visit-website URL on every store node among the nodes handed to Init.
 * ValidStoreUrl checks the URL on each text change and again on confirm, and reports its result
 * only through UrlMessage. An empty message means the URL passed. On a passing confirm, the URL is
 * written into UrlText of each selected store node and the dialog closes with a true result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models;
using System.Windows.Controls;
using Melrorix.Language;

namespace Melrorix.StartUp.Views.Plan.Edit
{
    /// <summary>
    /// 编辑访问网站界面逻辑类
    /// </summary>
    public class EditStoreVisitWebViewModel : BaseViewModel
    {
        #region 属性

        /// <summary>
        /// Holds the filtered query from Init. It is an empty list until Init runs, so confirming
        /// before Init changes no nodes.
        /// </summary>
        IEnumerable<AccountStoreTreeNode> selectedStored = new List<AccountStoreTreeNode>();
        private string urlMessage = string.Empty;
        public string UrlMessage
        {
            get { return urlMessage; }
            set
            {
                urlMessage = value;
                NotifyOfPropertyChange(() => UrlMessage);
            }
        }

        private string storeUrl = string.Empty;
        public string StoreUrl
        {
            get { return storeUrl; }
            set
            {
                storeUrl = value;
                NotifyOfPropertyChange(() => StoreUrl);
            }
        }

        #endregion

        #region 事件

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }
        
        public void BtnCloseClick()
        {
            TryClose();
        }

        public void Init(BindableCollection<AccountStoreTreeNode> SelectedEditStores)
        {
            // The LINQ query is deferred, so it runs when BtnConfirmClick enumerates it and sees
            // the collection's contents at that moment; only StoreNode entries are kept.
            selectedStored = from m in SelectedEditStores
                      where m.NodeType == AccountStoreTreeNode.StoreType.StoreNode
                      select m;
        }

        public void BtnConfirmClick()
        {
            ValidStoreUrl(StoreUrl);

            if (UrlMessage.Equals(""))
            {
                var list = new List<AccountStoreTreeNode>();
                foreach (AccountStoreTreeNode item in selectedStored)
                {
                    item.UrlText = storeUrl;
                    list.Add(item);
                }
                this.TryClose(true);
            }
        }

        /// <summary>
        /// 根据账户对应的域名及输入的访问网站URL，显示相应的错误
        /// </summary>
        /// <param name="sender"></param>
        public void TxtUrlChanged(object sender)
        {
            var txtBox = sender as TextBox;
            var txtBoxData = txtBox.DataContext;
            // Validates the text box's own text rather than the StoreUrl property.
            string storeUrlText = ((TextBox)sender).Text;
            ValidStoreUrl(storeUrlText);
        }

        private void ValidStoreUrl(string storeUrlText)
        {
            // Checks run in order and the first failure sets the message: empty, then a URL that
            // does not match the current account's domains, then length.
            if (string.IsNullOrEmpty(storeUrlText))
            {
                UrlMessage = AppErrors.MyStore_FillInVisitWebSite;
            }
            else if (!BCommon.ValidDomainUrls(storeUrlText, BAccount.CurrentAccount.domains, true))
            {
                UrlMessage = AppErrors.MyStore_VisitWebSiteDiscordancy_Ver;
            }
            else if (Encoding.Default.GetBytes(storeUrlText).Length > 1024)
            {
                // The length is counted in bytes under Encoding.Default, so a character that
                // encodes to several bytes counts several times; 1024 bytes passes and 1025 fails.
                UrlMessage = AppErrors.MyStore_VisitWebSite_TooLong;
            }
            else
            {
                UrlMessage = "";
            }
        }
        #endregion
    }
}
