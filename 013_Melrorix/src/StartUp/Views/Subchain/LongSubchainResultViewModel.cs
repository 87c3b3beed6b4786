/*
 * Forms the third wizard step: incoming subchain models are split into AddInfos and FailedInfos,
 * and only AddInfos are batch-inserted. Import decides the split from each model's existing
 * FailReason and from a running bind count against the limit for the first model's bind level.
 * BtnNextClick inserts through Adds, reloads the list and closes the owning LongAddsViewModel,
 * while BtnPreClick steps back through it.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Core.EffectBind;
using Melrorix.StartUp.Core.Models.Subchain;
using Melrorix.StartUp.Core.Utility;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Melrorix.StartUp.Views.Subchain
{
    public class LongSubchainResultViewModel : BaseViewModel
    {
        private ILogService _log = Caliburn.Micro.IoC.Get<ILogService>();
        private ListViewModel _subchainViewModel;
        public ListViewModel SubchainViewModel
        {
            get
            {
                if (_subchainViewModel == null)
                {
                    _subchainViewModel = Caliburn.Micro.IoC.Get<ListViewModel>();
                }
                return _subchainViewModel;
            }
        }
        /// <summary>
        /// Assigned by LongAddsViewModel when it creates this instance, and used for navigation and
        /// closing.
        /// </summary>
        public LongAddsViewModel Owner;

        #region 属性



        /// <summary>
        /// Null until the first Import, then cleared and refilled on each later call.
        /// </summary>
        public BindableCollection<SubchainModel> AddInfos { get; set; }


        public BindableCollection<SubchainModel> FailedInfos { get; set; }


        private Screen _resultViewModel;
        public Screen ResultViewModel
        {
            get
            {
                return _resultViewModel;
            }
            set
            {
                this._resultViewModel = value;
                base.NotifyOfPropertyChange(() => this.ResultViewModel);
            }
        }

        private string _addsHeaderText;
        public string AddsHeaderText
        {
            get
            {
                return this._addsHeaderText;
            }
            set
            {
                this._addsHeaderText = value;
                base.NotifyOfPropertyChange(() => this.AddsHeaderText);
            }
        }

        private string _failedHeaderText;
        public string FailedHeaderText
        {
            get
            {
                return this._failedHeaderText;
            }
            set
            {
                this._failedHeaderText = value;
                base.NotifyOfPropertyChange(() => this.FailedHeaderText);
            }
        }


        /// <summary>
        /// Visible when the first imported model is a group. The whole batch is judged by that
        /// model.
        /// </summary>
        private Visibility isGroupVisibility;
        public Visibility IsGroupVisibility
        {
            get { return isGroupVisibility; }
            set
            {
                isGroupVisibility = value;
                base.NotifyOfPropertyChange(() => this.IsGroupVisibility);
            }
        }

        #endregion

        #region 事件

        public void BtnPreClick()
        {
            Owner.GoPre();
        }

        /// <summary>
        /// On failure Adds has already shown a warning and the window stays open. On success the
        /// list reloads before the owner closes.
        /// </summary>
        public void BtnNextClick()
        {
            if (this.Adds())
            {
                SubchainViewModel.Loading();
            }
            else
                return;

            Owner.TryClose();
        }

        public void BtnCancelClick()
        {
            Owner.TryClose();
        }
        #endregion


        #region 一些方法
        /// <summary>
        /// models must be non-empty because First throws on an empty list. Both collections are
        /// reused once created, so bindings to them stay valid.
        /// </summary>
        public void Import(List<SubchainModel> models)
        {
            if (AddInfos == null)
            {
                AddInfos = new BindableCollection<SubchainModel>();
            }
            else
            {
                AddInfos.Clear();
            }

            if (FailedInfos == null)
            {
                FailedInfos = new BindableCollection<SubchainModel>();
            }
            else
            {
                FailedInfos.Clear();
            }

            var firstModel = models.First();
            IsGroupVisibility = firstModel.IsGroup ? Visibility.Visible : Visibility.Collapsed;

            BindSetModel bindSetMode = new BindSetModel(MaterialType.长子链);

            // The limit and the current count come from the first model only: the count is the
            // highest bound count among its style-group targets. Example: a limit of 5 and targets
            // with 3 and 4 bound start the count at 4. The first clean model is accepted and
            // raises the count to 5, so every later model fails with the limit reason.
            int maxBindCount = bindSetMode.GetMaxCount(firstModel.BindLevel);
            int currentBindedCount = firstModel.Entity.MaterialStyleGrpList.Select(m => bindSetMode.GetBindedCount(firstModel.BindLevel, m.TargetUUID)).Max();

            string levelName = ReflectionHelper.GetEnumDescription(firstModel.BindLevel);

            foreach (var model in models)
            {
                // Once the count reaches the limit, every remaining model gets a FailReason.
                // Models that already carried a reason are rejected without changing the count.
                if (currentBindedCount >= maxBindCount)
                {
                    model.FailReason = $"该{levelName}已绑定{maxBindCount}条长子链";
                }

                if (string.IsNullOrEmpty(model.FailReason))
                {
                    AddInfos.Add(model);

                    currentBindedCount++;
                }
                else
                {
                    FailedInfos.Add(model);
                }
            }

            // Headers show the final sizes of both lists.
            AddsHeaderText = $"新增子链数据【{AddInfos.Count()}】";
            FailedHeaderText = $"校验失败子链【{FailedInfos.Count()}】";
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <returns></returns>
        public bool Adds()
        {
            try
            {
                List<SubchainEntity> entitys = new List<SubchainEntity>();
                // An empty or missing AddInfos list inserts nothing but still returns true, so the
                // wizard closes normally.
                if (AddInfos != null && AddInfos.Count > 0)
                {
                    foreach (var avm in AddInfos)
                    {
                        entitys.Add(avm.Entity);
                    }

                    var dbKey = BAccount.GetDBKey();
                    // All accepted entities are sent in a single InsertList call.
                    Caliburn.Micro.IoC.Get<ISubchainBusiness>().InsertList(dbKey, entitys, false);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged, shown as a warning and returned as false, which keeps
                // the wizard open.
                _log.ErrorFormat("批量添加长子链组：{0}", ex.Message);
                ShowWarningMessage(string.Format("批量添加长子链组失败：{0}", ex.Message));
                return false;
            }
        }

        #endregion
    }
}
