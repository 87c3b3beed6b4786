/*
 * Forwards schema upgrade, count and distinct-lookup calls, with their DBKey, straight to the
 * Sqlite layer's DUpdateDB. It also seeds the UUID generator once for each loaded user that has a
 * non-zero account ID.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.DalInterface;

using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;

using RENNOTIA.API.Melrorix;
namespace RENNOTIA.Bll
{
    /// <summary>
    /// 数据库升级
    /// </summary>
    public partial class BUpdateDB
    {
        /// <summary>
        /// 升级数据库
        /// </summary>
        /// <param name="key"></param>
        /// <param name="listSql"></param>
        /// <param name="asyncUpdateCallback"></param>
        public static void UpdateDb(DBKey key, List<string> listSql, AsyncCallback asyncUpdateCallback)
        {
            DalSqlite.Interface.DUpdateDB.UpdateDB(key, listSql, asyncUpdateCallback);
        }
        public static int SelectCount(DBKey key, string sql)
        {
            return DalSqlite.Interface.DUpdateDB.SelectCount(key, sql);
        }

        public static Dictionary<string, string> GetDistinctPlanuuidAndGrpuuid(DBKey key)
        {
            return DalSqlite.Interface.DUpdateDB.GetDistinctPlanuuidAndGrpuuid(key);
        }

        /// <summary>
        /// 初始化自增 Id 的生成
        /// </summary>
        public static void InitializeUUIDGenerator()
        {
            try
            {
                if (BUser.CurrentUsers != null)
                {
                    foreach (MUser userTemp in BUser.CurrentUsers)
                    {
                        // Users whose AccountID is still 0 are skipped. When CurrentUsers is null,
                        // because nothing has assigned it yet (BUser.LoadingUsers does), no
                        // generator is initialized.
                        if (userTemp.AccountID != 0)
                        {
                            UUIDGenerator.Initialize(userTemp);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from one user ends the loop for all remaining users, and it is only
                // logged here, never rethrown.
                MyLog.Bll.Print.Error("Exception appears in uuid initialization", ex);
            }
        }
    }
}
