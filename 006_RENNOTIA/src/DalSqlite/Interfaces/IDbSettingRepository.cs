using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework.Database;


namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public interface IDbSettingRepository : IBaseRepository
    {
        /// <summary>
        /// 获取上次变更时间
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        DateTime? GetLastChangeTime(DBKey dbKey);

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddOrUpdate(DBKey dbKey, DbSetting model);

        /// <summary>
        /// 会更新之前的数据
        /// </summary>
        /// <param name="dbKey"></param>
        void UpdateIsMerged(DBKey dbKey);

        /// <summary>
        /// 会更新之前的数据
        /// </summary>
        /// <param name="dbKey"></param>
        void AddIsMerged(DBKey dbKey);

        /// <summary>
        /// 获取合并标记
        /// </summary>
        /// <returns></returns>
        IEnumerable<bool> SelectIsMerged(DBKey dbKey);
    }
}
