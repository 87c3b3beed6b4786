using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Static facade over Interface.DUpdateDB and ManagerConnection, so callers in this layer never
    /// reach the data layer directly.
    /// </summary>
    public class BUpdateDB
    {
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
        /// Empty body; callers may invoke it, but it has no effect.
        /// </summary>
        public static void InitializeUUIDGenerator()
        {
        }

        /// <summary>
        /// Hands the key to ManagerConnection, which holds the per-database resources.
        /// </summary>
        public static void ReleaseMemory(DBKey dbkey)
        {
            ManagerConnection.ReleaseMemory(dbkey);
        }
    }
}
