using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework;
using Melrorix.Update;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// The update check of the screens (the version in Setting.xml against the update service) and
    /// the account data loaded after start-up and download: small-account flags, the region table,
    /// star levels and their limits, colour tags.
    /// </summary>
    public static class UpdateConfig
    {
        /// <summary>
        /// What the update service offers for the local version; null when Setting.xml holds no
        /// version or the service cannot be reached.
        /// </summary>
        public static VersionInfo Loading()
        {
            Config local = Setting.ConfigInfo;
            if (local == null || string.IsNullOrEmpty(local.VersionCode))
            {
                return null;
            }
            return RemoteSetting.CheckUpdate(local.VersionCode);
        }

        public static bool hasNewVersion(VersionInfo remote, Config local)
        {
            return remote.NeedUpdate && remote.appVersion != local.VersionCode;
        }

        /// <summary>
        /// A forced update: the user can only accept it.
        /// </summary>
        public static bool IfNeedUpdate(VersionInfo remote)
        {
            return remote.IfForceUpdate();
        }

        public static bool IfSilentUpdate(VersionInfo remote)
        {
            return remote.IfSilentUpdate();
        }

        /// <summary>
        /// The server time that the redirect password carries; empty when it cannot be read.
        /// </summary>
        public static string GetTimestamp()
        {
            try
            {
                return Convert.ToString(HttpUtil.Get<object>(MyConfig.UrlGetTimestamp));
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("获取服务器时间异常:", ex);
                return string.Empty;
            }
        }

        private static List<string> CurrentAccountIds()
        {
            return (BUser.CurrentUsers ?? new List<MUser>()).Select(u => u.AccountID.ToString()).ToList();
        }

        /// <summary>
        /// Asks which of the users' accounts are small accounts and stores the answer for each.
        /// </summary>
        public static void LoadingSmallAccount()
        {
            List<string> ids = CurrentAccountIds();
            if (ids.Count == 0)
            {
                return;
            }
            BUser.GetSmallAccountSampleTypes(ids);
            foreach (string id in ids)
            {
                BUser.UpdateSmallAccount(Convert.ToInt64(id));
            }
        }

        /// <summary>
        /// Loads the region and city table of the region service into RegionService; when the
        /// service cannot be reached or gives nothing the table stays as it was.
        /// </summary>
        public static void LoadingCityCode()
        {
            try
            {
                List<ModelRegion> regions = HttpUtil.Get<List<ModelRegion>>(MyConfig.GetCityCode);
                if (regions != null)
                {
                    RegionService.Load(regions);
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("获取地域信息异常:", ex);
            }
        }

        /// <summary>
        /// Star levels and the limits of each level, for every account of the users.
        /// </summary>
        public static void GetAccountStarLevelAndLimits()
        {
            List<string> ids = CurrentAccountIds();
            if (ids.Count == 0)
            {
                return;
            }
            BUser.GetAccountStarLevel(ids);
            foreach (string id in ids)
            {
                BUser.UpdateAccountStarLevel(Convert.ToInt64(id));
            }
            GetAccountStarLevelLimits();
        }

        public static void GetAccountStarLevelLimits()
        {
            List<string> ids = CurrentAccountIds();
            if (ids.Count == 0 || !BUser.GetAccountStarLevelLimits(ids.ToArray()))
            {
                return;
            }
            foreach (string id in ids)
            {
                BUser.UpdateAccountStarLevelLimits(Convert.ToInt64(id));
            }
        }

        /// <summary>
        /// Drops the cached colour tags of the account, so the next read takes the downloaded ones.
        /// </summary>
        public static void LoadColorTagInfos(MAccountState account)
        {
            BAccount.RefreshByAccountId(BOther.GetColorTags(new DBKey { Type = DBType.Account, Key = account.AccountID.ToString() }));
        }

        /// <summary>
        /// The limit of the given kind for the star level, as stored for the account; no stored
        /// limit means no limit.
        /// </summary>
        public static int GetLimitCount(DBKey key, int starLevel, LimitType type)
        {
            MAccountStarLevelLimit limit = (BAccountStarLevelLimit.GetAllLimits(key) ?? new List<MAccountStarLevelLimit>())
                .FirstOrDefault(l => l.StarLevel == starLevel && l.AdStyle == (int)type);
            return limit == null ? int.MaxValue : limit.CountLimit;
        }
    }
}
