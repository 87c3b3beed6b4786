/*
 * Decides whether an account's local data may take an incremental download instead of a full one,
 * and supplies what that download needs. The constructor builds the account's database key,
 * resolves the business services from the IoC container and reads the account's database setting
 * once. Later calls share that key and that snapshot. CheckLocalIncrement refuses the increment
 * when the last local change is too old or edits still wait to be uploaded; GetDataDownLoadType
 * and GetPlanIdList then give the download type and the cached plan ids.
 */
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework;
using Caliburn.Micro;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement
{
    public class DownIncrementChecker
    {
        /// <summary>
        /// Age limit, in days, for the last local change; older local data has to be downloaded in
        /// full.
        /// </summary>
        private const int MAX_DAY_INTERVAL = 30;
        private DBKey _dbKey;
        private ILogService _log;

        private MAccountState _accountState;
        private IPlanBusiness _planBusiness;
        private IGroupBusiness _groupBusiness;
        private IIdeaBusiness _ideaBusiness;
        private IKeyWordBusiness _keyWordBusiness;
        private IDbSettingBusiness _dbSettingBusiness;
        private DbSetting _dbSetting;

        public DownIncrementChecker(MAccountState accountState)
        {
            _accountState = accountState;
            _dbKey = new DBKey() { Type = DBType.Account, Key = accountState.AccountID.ToString(), AdType = accountState.AdType };
            _log = IoC.Get<ILogService>();
            _planBusiness = IoC.Get<IPlanBusiness>();
            _groupBusiness = IoC.Get<IGroupBusiness>();
            _ideaBusiness = IoC.Get<IIdeaBusiness>();
            _keyWordBusiness = IoC.Get<IKeyWordBusiness>();
            _dbSettingBusiness = IoC.Get<IDbSettingBusiness>();
            // Read once here, so GetPlanIdList reflects the setting as it was at construction, not
            // later changes to it.
            _dbSetting = _dbSettingBusiness.GetSingle(_dbKey);
        }

        /// <summary>
        /// 本地是否有计划
        /// </summary>
        /// <returns></returns>
        public bool CheckHasPlans()
        {
            return _planBusiness.CountAllPlans(_dbKey) > 0;
        }

        /// <summary>
        /// 本地是否可以增量
        /// </summary>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool CheckLocalIncrement(out string errMsg)
        {
            // A null change time skips the age check entirely. Example: a change made 31 days ago
            // gives an interval above 30 days, so the method stops with the full-download message.
            DateTime? changeTime = _dbSettingBusiness.GetLastChangeTime(_dbKey);
            if (changeTime != null && (DateTime.Now - changeTime) > new TimeSpan(MAX_DAY_INTERVAL, 0, 0, 0))
            {
                errMsg = "该账户本地数据不完整，请操作全量下载";
                return false;
            }

            var planuuids = _planBusiness.GetDicIdUUID(_dbKey).Values;
            // Checks plans, groups, keywords and ideas, in that order, for edits not yet uploaded
            // under all local plan UUIDs; the first hit short-circuits the rest and the download
            // is refused until the edits are uploaded or reverted.
            if (_planBusiness.CheckHasUploadMaterials(_dbKey, planuuids) ||
               _groupBusiness.CheckHasUploadMaterials(_dbKey, planuuids) ||
               _keyWordBusiness.CheckHasUploadMaterials(_dbKey, planuuids) ||
               _ideaBusiness.CheckHasUploadMaterials(_dbKey, planuuids))
            {
                errMsg = "本地有物料变更，请及时上传或还原后，再进行下载更新";
                return false;
            }
            errMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// 获取物料下载类型
        /// </summary>
        /// <returns></returns>
        public DataDownLoadType GetDataDownLoadType()
        {
            return new DataDownLoadType() { DownloadString = "11000000000000" };
        }


        /// <summary>
        /// 获取缓存的计划列表
        /// </summary>
        /// <returns></returns>
        public List<long> GetPlanIdList()
        {
            // A missing list and an empty list both come back as null, so callers only need to
            // test for null.
            if (_dbSetting.PlanIdList == null || _dbSetting.PlanIdList.Length == 0)
            {
                return null;
            }
            return _dbSetting.PlanIdList.ToList();
        }
    }



}
