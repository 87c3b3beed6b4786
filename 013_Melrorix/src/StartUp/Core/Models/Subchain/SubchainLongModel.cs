/*
 * Edits a subchain of up to three entries, each with a name, content and URL, kept as
 * change-notifying properties for binding. Normalization checks the filling order and returns
 * false when the inherited IsGroup flag is set and a later entry is filled while an earlier one is
 * incomplete. GetEntity turns the input into a SubchainEntity that always holds entry 1. In group
 * mode it also holds entries 2 and 3 where something was typed. Clear resets all nine fields to
 * empty.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using RENNOTIA.Model.Model;

namespace Melrorix.StartUp.Core.Models.Subchain
{
    public class SubchainLongModel:SubchainModel
    {
        /// <summary>
        /// All nine backing fields start as string.Empty and Clear resets them to it. So in those
        /// states the Trim calls in GetEntity never meet null.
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

        private string _chainContent1 = string.Empty;
        /// <summary>
        /// 子链内容1
        /// </summary>
        public string ChainContent1
        {
            get { return _chainContent1; }
            set
            {
                _chainContent1 = value;
                NotifyOfPropertyChange(() => this.ChainContent1);
            }
        }
        private string _chainContent2 = string.Empty;
        /// <summary>
        /// 子链内容2
        /// </summary>
        public string ChainContent2
        {
            get { return _chainContent2; }
            set
            {
                _chainContent2 = value;
                NotifyOfPropertyChange(() => this.ChainContent2);
            }
        }
        private string _chainContent3 = string.Empty;
        /// <summary>
        /// 子链内容3
        /// </summary>
        public string ChainContent3
        {
            get { return _chainContent3; }
            set
            {
                _chainContent3 = value;
                NotifyOfPropertyChange(() => this.ChainContent3);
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

        /// <summary>
        /// Builds a new offline entity for the current account, targeting PC and phone. Creation
        /// and update times get the same DateTime.Now, and the entity takes this model's inherited
        /// MaterialType.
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

            // Entry 1 is always added with rank TitleType1, even when all three of its fields are
            // empty. Every value is trimmed.
            entity.SubchainItemList = new List<SubchainItem>()
                {
                    new SubchainItem(){
                    Rank = (int)SubchainTitleType.TitleType1,
                    Name=ChainName1.Trim(),
                    Content=ChainContent1.Trim(),
                    URL=ChainUrl1.Trim()
                    }
                };

            // Outside group mode, entries 2 and 3 are ignored whatever they hold.
            if (IsGroup)
            {
                // An entry is added when any one of its three fields is non-empty before trimming.
                // For example, ChainUrl2 = " " adds an entry 2 whose name, content and URL are all
                // empty after Trim.
                if (!string.IsNullOrEmpty(ChainName2)
                    || !string.IsNullOrEmpty(ChainContent2)
                    || !string.IsNullOrEmpty(ChainUrl2))
                {
                    SubchainItem item = new SubchainItem()
                    {
                        Rank = (int)SubchainTitleType.TitleType2,
                        Name = ChainName2.Trim(),
                        Content = ChainContent2.Trim(),
                        URL = ChainUrl2.Trim()
                    };
                    entity.SubchainItemList.Add(item);
                }
                if (!string.IsNullOrEmpty(ChainName3)
                    || !string.IsNullOrEmpty(ChainContent3)
                    || !string.IsNullOrEmpty(ChainUrl3))
                {
                    SubchainItem item = new SubchainItem()
                    {
                        Rank = (int)SubchainTitleType.TitleType3,
                        Name = ChainName3.Trim(),
                        Content = ChainContent3.Trim(),
                        URL = ChainUrl3.Trim()
                    };
                    entity.SubchainItemList.Add(item);
                }
            }

            #endregion

            // The binder models are handed to the entity last, after the item list is complete.
            entity.GetMaterialStyleGrpList(binderModels);
            return entity;
        }

        public override void Clear()
        {
            ChainName1 = string.Empty;
            ChainName2 = string.Empty;
            ChainName3 = string.Empty;

            ChainContent1 = string.Empty;
            ChainContent2 = string.Empty;
            ChainContent3 = string.Empty;

            ChainUrl1 = string.Empty;
            ChainUrl2 = string.Empty;
            ChainUrl3 = string.Empty;
        }

        /// <summary>
        /// Outside group mode this returns true with no checks. In group mode it fails in two
        /// cases. The first is when entry 1 lacks a name or content while entry 2 or 3 has either.
        /// The second is when entry 2 lacks a name or content while entry 3 has either. URLs are
        /// never checked. Example: Name1 "A", Content1 "B", Name2 "", Content2 "", Name3 "C" passes
        /// the first test but fails the second.
        /// </summary>
        public override bool Normalization()
        {
            if (IsGroup)
            {
                if (CheckChainNameAndChainContent())
                {
                    return false;
                }
                if (string.IsNullOrEmpty(ChainName2) || string.IsNullOrEmpty(ChainContent2))
                {
                    if (!string.IsNullOrEmpty(ChainName3) || !string.IsNullOrEmpty(ChainContent3))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 保持新建子链时，名称和内容都需要非空
        /// </summary>
        /// <returns></returns>
        private bool CheckChainNameAndChainContent()
        {
            // True means the rule is broken: entry 1 is incomplete although a later entry has a
            // name or content. When entries 2 and 3 are empty this gives false, so an all-empty
            // group passes.
            return (string.IsNullOrEmpty(ChainName1) || string.IsNullOrEmpty(ChainContent1))
                && (!string.IsNullOrEmpty(ChainName2) || !string.IsNullOrEmpty(ChainName3) || !string.IsNullOrEmpty(ChainContent2) || !string.IsNullOrEmpty(ChainContent3));
        }
    }
}
