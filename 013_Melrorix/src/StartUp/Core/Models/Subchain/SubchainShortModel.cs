/*
 * Edits a subchain of up to four entries, each with only a name and a URL, kept as
 * change-notifying properties for binding. Normalization checks the input, and GetEntity builds a
 * SubchainEntity from it. When the inherited IsGroup flag is set, Normalization requires the names
 * to be filled without gaps from entry 1 on. In that mode GetEntity adds entries 2 to 4 only where
 * a name or URL was typed, while entry 1 is always included. Clear empties all eight fields.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Model.Model;

namespace Melrorix.StartUp.Core.Models.Subchain
{
    public class SubchainShortModel : SubchainModel
    {
        /// <summary>
        /// Backing fields start as string.Empty, and Clear sets them back to it. So in those states
        /// Trim in GetEntity never meets null.
        /// </summary>
        private string _chainName1 = string.Empty;
        /// <summary>
        /// 子链名称1
        /// </summary>
        public string ChainName1
        {
            get { return _chainName1; }
            set
            {
                _chainName1 = value;
                NotifyOfPropertyChange(() => this.ChainName1);
            }
        }
        private string _chainName2 = string.Empty;
        /// <summary>
        /// 子链名称2
        /// </summary>
        public string ChainName2
        {
            get { return _chainName2; }
            set
            {
                _chainName2 = value;
                NotifyOfPropertyChange(() => this.ChainName2);
            }
        }
        private string _chainName3 = string.Empty;
        /// <summary>
        /// 子链名称3
        /// </summary>
        public string ChainName3
        {
            get { return _chainName3; }
            set
            {
                _chainName3 = value;
                NotifyOfPropertyChange(() => this.ChainName3);
            }
        }
        private string _chainName4 = string.Empty;
        /// <summary>
        /// 子链名称4
        /// </summary>
        public string ChainName4
        {
            get { return _chainName4; }
            set
            {
                _chainName4 = value;
                NotifyOfPropertyChange(() => this.ChainName4);
            }
        }

        private string _chainUrl1 = string.Empty;

        /// <summary>
        /// 子链URL1
        /// </summary>
        public string ChainUrl1
        {
            get { return _chainUrl1; }
            set
            {
                _chainUrl1 = value;
                NotifyOfPropertyChange(() => this.ChainUrl1);
            }
        }
        private string _chainUrl2 = string.Empty;

        /// <summary>
        /// 子链URL2
        /// </summary>
        public string ChainUrl2
        {
            get { return _chainUrl2; }
            set
            {
                _chainUrl2 = value;
                NotifyOfPropertyChange(() => this.ChainUrl2);
            }
        }
        private string _chainUrl3 = string.Empty;

        /// <summary>
        /// 子链URL3
        /// </summary>
        public string ChainUrl3
        {
            get { return _chainUrl3; }
            set
            {
                _chainUrl3 = value;
                NotifyOfPropertyChange(() => this.ChainUrl3);
            }
        }
        private string _chainUrl4 = string.Empty;

        /// <summary>
        /// 子链URL4
        /// </summary>
        public string ChainUrl4
        {
            get { return _chainUrl4; }
            set
            {
                _chainUrl4 = value;
                NotifyOfPropertyChange(() => this.ChainUrl4);
            }
        }

        /// <summary>
        /// Creates an offline entity for the current account, targeting PC and phone. Both
        /// timestamps get one DateTime.Now, and the entity takes the inherited MaterialType. The
        /// items built below carry no Content.
        /// </summary>
        public SubchainEntity GetEntity(IEnumerable<BinderModel> binderModels)
        {
            SubchainEntity entity = new SubchainEntity();
            entity.AccountId = BAccount.CurrentAccount.AccountID;
            entity.Tag = OnlineType.Offline;
            entity.DeviceType = DeviceType.PCPhone;
            entity.CreateTime = entity.UpdateTime = DateTime.Now;
            entity.MaterialType = MaterialType;

            #region SubchainItem

            // Entry 1 is always present with rank TitleType1, even when both of its fields are
            // empty.
            entity.SubchainItemList = new List<SubchainItem>()
                {
                    new SubchainItem(){
                    Rank = (int)SubchainTitleType.TitleType1,
                    Name=ChainName1.Trim(),
                    URL=ChainUrl1.Trim()
                    }
                };

            if (IsGroup)
            {
                // An entry is added if either its name or its URL is non-empty before trimming, so
                // a URL alone is enough. Normalization never looks at URLs, so such an entry
                // passes its checks.
                if (!string.IsNullOrEmpty(ChainName2) || !string.IsNullOrEmpty(ChainUrl2))
                {
                    SubchainItem item = new SubchainItem()
                    {
                        Rank = (int)SubchainTitleType.TitleType2,
                        Name = ChainName2.Trim(),
                        URL = ChainUrl2.Trim()
                    };
                    entity.SubchainItemList.Add(item);
                }
                if (!string.IsNullOrEmpty(ChainName3)|| !string.IsNullOrEmpty(ChainUrl3))
                {
                    SubchainItem item = new SubchainItem()
                    {
                        Rank = (int)SubchainTitleType.TitleType3,
                        Name = ChainName3.Trim(),
                        URL = ChainUrl3.Trim()
                    };
                    entity.SubchainItemList.Add(item);
                }
                if (!string.IsNullOrEmpty(ChainName4) || !string.IsNullOrEmpty(ChainUrl4))
                {
                    SubchainItem item = new SubchainItem()
                    {
                        Rank = (int)SubchainTitleType.TitleType4,
                        Name = ChainName4.Trim(),
                        URL = ChainUrl4.Trim()
                    };
                    entity.SubchainItemList.Add(item);
                }
            }

            #endregion

            // Binder models are passed to the entity last, once the item list is complete.
            entity.GetMaterialStyleGrpList(binderModels);
            return entity;
        }

        public override void Clear()
        {
            ChainName1 = string.Empty;
            ChainName2 = string.Empty;
            ChainName3 = string.Empty;
            ChainName4 = string.Empty;

            ChainUrl1 = string.Empty;
            ChainUrl2 = string.Empty;
            ChainUrl3 = string.Empty;
            ChainUrl4 = string.Empty;
        }

        /// <summary>
        /// Outside group mode any input passes. In group mode the names must form an unbroken run
        /// from entry 1, and a filled name after an empty one fails. Names "A", "", "C" fail at the
        /// entry-2 check. "A", "B", "", "D" fail at the entry-3 check. "A", "B", "", "" passes, and
        /// so do four empty names.
        /// </summary>
        public override bool Normalization()
        {
            if (IsGroup)
            {
                if (CheckChainName1())
                {
                    return false;
                }
                if (string.IsNullOrEmpty(ChainName2))
                {
                    if (!string.IsNullOrEmpty(ChainName3)|| !string.IsNullOrEmpty(ChainName4))
                    {
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(ChainName3))
                {
                    if (!string.IsNullOrEmpty(ChainName4))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 新建时，子链名称必填
        /// </summary>
        /// <returns></returns>
        private bool CheckChainName1()
        {
            // True means entry 1 has no name while some later entry does. This is the only check
            // that reads ChainName1.
            return (string.IsNullOrEmpty(ChainName1))
                && (!string.IsNullOrEmpty(ChainName2) || !string.IsNullOrEmpty(ChainName3) || !string.IsNullOrEmpty(ChainName4));
        }
    }
}
