/*
 * Fills a version-notes popup with a title, a change list and a tip, chosen by the prefix of the
 * configured version code. On close, it can switch the popup off in the saved configuration. Only
 * 8.5.x, 8.6.0.x, 8.7.0.x and 8.9.0.x have text; any other version leaves all three properties
 * unset.
 */
using System;
using Caliburn.Micro;

namespace Melrorix.StartUp.Views.Main
{
    public class MainPopupViewModel : BaseViewModel
    {
        //---->公共成员

        #region 公共属性

        #region Property: IsNotShowAgain (bool)
        private bool isNotShowAgain;
        /// <summary>
        /// Gets or sets the IsNotShowAgain Property Value.
        /// </summary>
        public bool IsNotShowAgain
        {
            get { return isNotShowAgain; }
            set
            {
                isNotShowAgain = value;
                NotifyOfPropertyChange(() => IsNotShowAgain);
            }
        }
        #endregion //IsNotShowAgain


        #region Property: VersionTitle (string)
        /// <summary>
        /// Gets or sets the VersionTitle Property Value.
        /// </summary>
        public string VersionTitle { get; set; }
        #endregion //VersionTitle


        #region Property: VersionContent (string)
        /// <summary>
        /// Gets or sets the VersionContent Property Value.
        /// </summary>
        public string VersionContent { get; set; }
        #endregion //VersionContent

        #region Property: TipText (string)
        /// <summary>
        /// Gets or sets the TipText Property Value.
        /// </summary>
        public string TipText { get; set; }
        #endregion //TipText

        #endregion

        private Melrorix.Framework.ILogService _log;
        IEventAggregator _eventAggregator;

        public MainPopupViewModel(
            IEventAggregator eventAggregator,
            Melrorix.Framework.ILogService log)
            : base()
        {
            _eventAggregator = eventAggregator;
            _log = log;
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            string version = RENNOTIA.Common.Setting.ConfigInfo.VersionCode;
            // The trailing dots matter: "8.50.1" does not match "8.5.". The four prefixes cannot
            // overlap, so at most one branch applies.
            if (version.StartsWith("8.5."))
            {
                VersionTitle = "V8.5用户须知";
                VersionContent =
                 @"1.该版本完善创意组件模块，支持组件物料本地编辑
2.支持创意组件物料的上传下载功能";
                TipText = @"1.管家已升级到V8.5版本，请您重新下载账户数据用以更新本地数据，以免影响管家后续操作
2.管家V8.5暂不支持创意组件 - 子链的长子链组和短子链单条的管理，下载子链数量将少于后台子链总数";
                // Returning here skips the later checks; the last branch needs no return because
                // nothing follows it.
                return;
            }
            if (version.StartsWith("8.6.0."))
            {
                VersionTitle = "V8.6.0用户须知";
                VersionContent =
                 @"1.该版本升级创意组件模块，支持单图组件本地编辑
2.支持单图组件物料的上传下载操作";
                TipText = @"管家V8.6.0版本已完成升级，由于后台数据迁移，请您重新下载账户数据以更新本地数据，以免影响管家上传操作。";
                return;
            }
            if (version.StartsWith("8.7.0."))
            {
                VersionTitle = "V8.7.0用户须知";
                VersionContent =
                 @"1.该版本完善子链组件模块，支持长子链组合和短子链单条的本地编辑和上传下载功能
2.该版本增加单图组件批量添加功能";
                TipText = "目前移动皇冠样式、移动皇冠通用词和移动皇冠列表均已完成组件化迁移，管家针对相关功能已完成下线；如需管理相关物料，请前往创意组件页面进行操作";
                return;
            }
            if (version.StartsWith("8.9.0."))
            {
                VersionTitle = "V8.9用户须知";
                VersionContent =
                 @"1. 该版本完善创意组件模块，支持图集组件管家端编辑
2. 支持图集组件物料的上传下载功能";
                TipText = @"图集组件由3张图片组成，可与子链、列表组件拼接成新样式；图集组件支持在账户、计划、组层级进行绑定投放";
            }


        }



        public void BtnNextClick()
        {
            // The configuration is written only when the box is ticked, which sets ShowPopup to
            // false; leaving it unticked keeps whatever setting is already stored.
            if (IsNotShowAgain)
            {
                RENNOTIA.Common.Setting.ConfigInfo.SystemSetting.ShowPopup = !IsNotShowAgain;
                RENNOTIA.Common.Setting.WriteConfig(RENNOTIA.Common.Setting.ConfigInfo);
            }

            // The popup closes whether or not the setting was written.
            TryClose();
        }
    }
}
