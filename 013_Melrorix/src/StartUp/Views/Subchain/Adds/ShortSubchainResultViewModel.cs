/*
 * Takes the candidate short subchains of a batch add, splits them into rows to insert and rows
 * that failed validation, and writes the accepted ones in a single insert. Import has to run
 * first, because it fills AddInfos, FailedInfos and their header counts, which Adds and the
 * buttons then read. BtnNextClick saves through Adds, reloads the list view model resolved from
 * IoC and closes Owner. The previous and cancel buttons only forward to Owner.
 */
using Caliburn.Micro;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Views.Base;
using Melrorix.StartUp.Views.Subchain.Add;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.Subchain.Adds
{
    public class ShortSubchainResultViewModel : BaseViewModel
    {
        private ListViewModel _subchainViewModel;
        private ILogService _log = IoC.Get<ILogService>();

        private string _addsHeaderText;
        private string _failedHeaderText;
        private Visibility isGroupVisibility;

        /// <summary>
        /// Must be set before any button handler runs, since each one calls into it without a null
        /// check.
        /// </summary>
        public ShortAddsViewModel Owner { get; set; }

        public BindableCollection<SubchainModel> AddInfos { get; set; }
        public BindableCollection<SubchainModel> FailedInfos { get; set; }

        /// <summary>
        /// Resolved from IoC on first read and cached, so every later Next click reloads that same
        /// instance.
        /// </summary>
        public ListViewModel SubchainViewModel
        {
            get
            {
                if (_subchainViewModel == null)
                {
                    _subchainViewModel = IoC.Get<ListViewModel>();
                }
                return _subchainViewModel;
            }
        }

        public string AddsHeaderText
        {
            get { return _addsHeaderText; }
            set
            {
                _addsHeaderText = value;
                NotifyOfPropertyChange(() => AddsHeaderText);
            }
        }

        public string FailedHeaderText
        {
            get { return _failedHeaderText; }
            set
            {
                _failedHeaderText = value;
                NotifyOfPropertyChange(() => FailedHeaderText);
            }
        }

        public Visibility IsGroupVisibility
        {
            get { return isGroupVisibility; }
            set
            {
                isGroupVisibility = value;
                NotifyOfPropertyChange(() => IsGroupVisibility);
            }
        }

        #region 

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        /// <summary>
        /// The list is reloaded and the dialog closed only when Adds returns true; after a failed
        /// insert the dialog stays open with its rows.
        /// </summary>
        public void BtnNextClick()
        {
            if (Adds()) SubchainViewModel.Loading();
            else return;
            Owner.TryClose();
        }

        public void BtnCancelClick()
        {
            Owner.TryClose();
        }

        #endregion

        #region 方法
        public void Import(List<SubchainModel> models)
        {
            // The existing collections are cleared rather than replaced because AddInfos and
            // FailedInfos raise no change notification, so a new instance would not reach a view
            // already bound to the old one.
            if (AddInfos == null) AddInfos = new BindableCollection<SubchainModel>();
            else AddInfos.Clear();

            if (FailedInfos == null) FailedInfos = new BindableCollection<SubchainModel>();
            else FailedInfos.Clear();

            // models must be non-empty, or First throws; the first item's IsGroup, BindLevel and
            // group list stand for the whole batch.
            var first = models.First();

            this.IsGroupVisibility = first.IsGroup ? Visibility.Visible : Visibility.Collapsed;
            var bindSetMode = new BindSetModel(MaterialType.ShortSubchain);

            int maxCount = bindSetMode.GetMaxCount(first.BindLevel);

            // The count starts from the fullest target, which is the highest bound count among the
            // first entity's groups at that level. Max throws on an empty group list.
            int binded = first.Entity.MaterialStyleGrpList.Max(m => bindSetMode.GetBindedCount(first.BindLevel, m.TargetUUID));
            string level = RENNOTIA.Common.MyTools.GetEnumDescription(first.BindLevel);

            foreach (var item in models)
            {
                // Capacity is checked for each item and overwrites any earlier FailReason. With
                // maxCount 5 and binded 3, four clean items give two added (binded becomes 4, then
                // 5) and two failed.
                if (binded >= maxCount)
                {
                    item.FailReason = string.Format("该{0}已绑定{1}条短子链", level, maxCount);
                }
                if (string.IsNullOrEmpty(item.FailReason))
                {
                    AddInfos.Add(item);
                    // Only accepted items use up capacity; an item that already failed for another
                    // reason leaves binded unchanged.
                    binded++;
                }
                else
                {
                    FailedInfos.Add(item);
                }
            }

            AddsHeaderText = string.Format("新增子链数据【{0}】", AddInfos.Count());
            FailedHeaderText = string.Format("校验失败子链【{0}】",FailedInfos.Count());
        }

        public bool Adds()
        {
            try
            {
                List<SubchainEntity> addEntities = new List<SubchainEntity>();
                // With nothing to add, no insert is made and true is still returned, so Next just
                // reloads and closes.
                if (AddInfos != null && AddInfos.Count > 0)
                {
                    foreach (SubchainModel info in AddInfos)
                    {
                        addEntities.Add(info.Entity);
                    }
                    var DbKey = BAccount.GetDBKey();
                    IoC.Get<ISubchainBusiness>().InsertList(DbKey, addEntities);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the key lookup or the insert is logged with its message only
                // and reported as false.
                _log.ErrorFormat("批量添加短子链组：{0}", ex.Message);
                return false;
            }
        }
        #endregion

    }
}
