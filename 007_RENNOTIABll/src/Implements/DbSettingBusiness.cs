/*
 * Manages the single DbSetting record, which stores the last plan change time, the downloaded plan
 * ids and download string, and a merged flag, and mirrors that flag in memory. GetSingle when it
 * creates the default row, Update, UpdateIsMerged and AddIsMerged each clear the dbSettingMerged
 * dictionary and add one entry keyed by the new flag. SelectMergedState therefore reports the flag
 * from the latest such write through this instance, not the value held in the database. Before any
 * such write the dictionary is empty and SelectMergedState returns false.
 */
namespace RENNOTIA.Bll.Implements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using Melrorix.Framework;
    using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;
    /// <summary>
    /// 筛选业务
    /// </summary>
    public class DbSettingBusiness : BaseBusiness, IDbSettingBusiness
    {
        private ILogService _api = null;
        private IDbSettingRepository _repository = null;
        /// <summary>
        /// 用于存在 dbSetting 是否操作了严禁合并
        /// Key,表示当前是否已合并
        /// value,表示数据落地的表名
        /// </summary>
        private Dictionary<bool, string> dbSettingMerged = new Dictionary<bool, string>();
        /// <summary>
        /// The repository is passed to the base constructor and also kept privately, so base
        /// helpers and the DbSetting-specific calls use the same store.
        /// </summary>
        public DbSettingBusiness(ILogService log, IDbSettingRepository repository)
            : base(repository)
        {
            this._api = log;
            this._repository = repository;
        }

        #region 获取数据判断
        /// <summary>
        /// 获取所有计划的最后更新时间，如果不存在，则返回null
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public DateTime? GetLastChangeTime(DBKey dbKey)
        {
            return _repository.GetLastChangeTime(dbKey);
        }
        /// <summary>
        /// 获取DbSetting信息，如果没有，则生成一个空的内容返回
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public DbSetting GetSingle(DBKey dbKey)
        {
            // When no row exists, a default with UUID "1", no change time, no plan ids and
            // IsMerged false is inserted and returned, so this method does not return null.
            var model = _repository.GetSingle<DbSetting>(dbKey);
            if (model == null)
            {
                model = new DbSetting { UUID = "1", LastChangeTime = null, PlanIds = null, DownloadString = null, IsMerged = false };
                // Creating the default row resets the in-memory flag to false. Reading a row that
                // already exists leaves the dictionary untouched.
                this.dbSettingMerged.Clear();
                this.dbSettingMerged.Add(model.IsMerged, "DbSetting");
                _repository.Insert(dbKey, model);
            }
            return model;
        }
        #endregion

        #region 更新

        /// <summary>
        /// 更新计划更新时间
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="dateTime"></param>
        /// <param name="planIds">计划的Guid,Cookie,key为计划key,OrderByCookie为UUID</param>
        public void Update(DBKey dbKey, DateTime dateTime, IEnumerable<long> planIds, DataDownLoadType dataDownLoadType)
        {
            // PlanIds is stored as a comma-joined string, so ids 12 and 34 become "12,34", and a
            // null list stays null. No UUID is set, so locating the row is left to AddOrUpdate.
            // dataDownLoadType must not be null because its DownloadString is read directly.
            DbSetting model = new DbSetting
            {
                LastChangeTime = dateTime,
                PlanIds = planIds == null ? null : String.Join(",", planIds),
                DownloadString = dataDownLoadType.DownloadString,
                IsMerged = true
            };
            // Clear must come before Add because Dictionary.Add throws ArgumentException on a
            // duplicate key, and clearing also removes an entry for the opposite flag.
            this.dbSettingMerged.Clear();
            this.dbSettingMerged.Add(model.IsMerged, "DbSetting");
            _repository.AddOrUpdate(dbKey, model);
        }

        /// <summary>
        /// 将所有数据均未完善重置，并且强制所有数据进行更新，根据Set
        /// </summary>
        /// <param name="dbKey"></param>
        public void UpdateIsMerged(DBKey dbKey)
        {
            // Records false in memory before the repository call resets the stored merged state.
            this.dbSettingMerged.Clear();
            this.dbSettingMerged.Add(false, "DbSetting");
            _repository.UpdateIsMerged(dbKey);
        }
        /// <summary>
        /// 将所有数据均未完善重置，并且强制所有数据进行更新，根据Set
        /// </summary>
        /// <param name="dbKey"></param>
        public void AddIsMerged(DBKey dbKey)
        {
            // Records true in memory before the repository call. If that call throws, the
            // dictionary already reports merged.
            this.dbSettingMerged.Clear();
            this.dbSettingMerged.Add(true, "DbSetting");
            _repository.AddIsMerged(dbKey);
        }

        public IEnumerable<bool> SelectIsMerged(DBKey dbKey)
        {
            // Reads the flags held in the database, unlike SelectMergedState, which consults only
            // the in-memory dictionary.
            return _repository.SelectIsMerged(dbKey);
        }

        /// <summary>
        /// 针对过滤表中从Internet网络下载的数据严禁合并
        /// </summary>
        /// <returns></returns>
        public bool SelectMergedState()
        {
            //字典中的内容与指定的值匹配
            return this.dbSettingMerged.ContainsKey(true) ? true : false;
        }
        #endregion
    }
}
