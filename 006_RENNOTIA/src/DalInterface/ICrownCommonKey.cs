/*
 * Data-access contract for MCrownCommonKey records in a client-side temporary table, each call
 * scoped by a DBKey. Most reads and the delete take their filter as a string rather than as
 * SqlWhere objects. ExecuteScalar and GetDistinctGroupUuids are the exceptions and take SqlWhere
 * lists. Insert returns a list of MCrownCommonKey, and Update also needs a device type.
 */
using System;
using RENNOTIA.Model;
using System.Collections.Generic;
using System.Data;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using ColumnName = RENNOTIA.Model.ColumnName;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// 皇冠推广主通用词库接口(客户端临时表模型)
    /// </summary>
    public interface ICrownCommonKey
    {
        List<MCrownCommonKey> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// Every argument is required in this overload. It selects columns from three separate
        /// sets: the main record, its subchain data and its pic data.
        /// </summary>
        List<MCrownCommonKey> GetList(DBKey key,
                                      string wheres, 
                                      List<SqlSort> sorts, 
                                      SqlGroup group, 
                                      SqlLimit limit, 
                                      ColumnName.ECrownCommonKey[] columns,
                                      ColumnName.ECrownCommonKeySubchain[] subChainColumns,
                                      ColumnName.ECrownCommonKeyPic[] picColumns);
        DataTable GetTableALL(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// Takes the whole query as one string, with no where, sort, group or limit objects.
        /// </summary>
        object ExecuteScalarCustom(DBKey key, string queryString);        
        List<MCrownCommonKey> Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent = null);
        void Update(DBKey key, List<MCrownCommonKey> list, MelrorixEnum.DeviceType deviceType, AsyncCallback UpdateAsyncCallbackEvent = null);
        void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        void ExecuteNonQuery(DBKey key, string sqlString);
        /// <summary>
        /// Runs caller-supplied SQL and returns its results as a set of ints, so duplicates
        /// collapse.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);
        /// <summary>
        /// The optional SQLiteParameter array binds values into the caller's SQL. The results come
        /// back as strings.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);
        
        /// <summary>
        /// Takes group uuids plus one or more device types through a params array.
        /// </summary>
        void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes);
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);
        /// <summary>
        /// Takes a list of plan uuids and exactly one device type, and returns MCheckFailedModel
        /// entries.
        /// </summary>
        List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids, MelrorixEnum.DeviceType type);
    }
}
