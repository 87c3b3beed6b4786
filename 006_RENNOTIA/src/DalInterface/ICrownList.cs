/*
 * Data-access contract for MCrownList records in a client-side temporary table, following the same
 * shape as the other Crown interfaces. Filters for GetList, GetTableALL and Delete are strings.
 * ExecuteScalar and GetDistinctGroupUuids take SqlWhere lists. Writes take a list of records and
 * an optional AsyncCallback.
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
    /// 词库表单元接口(客户端临时表模型)
    /// </summary>
    public interface ICrownList
    {
        List<MCrownList> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// This full overload has only two column sets, main and subchain, with no pic columns. All
        /// arguments are required.
        /// </summary>
        List<MCrownList> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ColumnName.ECrownList[] columns, ColumnName.ECrownListSubchain[] subchainColumns);
        DataTable GetTableALL(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        object ExecuteScalarCustom(DBKey key, string queryString);
        /// <summary>
        /// Unlike a void insert, it returns a list of MCrownList to the caller.
        /// </summary>
        List<MCrownList> Insert(DBKey key, List<MCrownList> list, AsyncCallback InsertAsyncCallbackEvent = null);
        /// <summary>
        /// The device type is a required argument that sits before the optional callback.
        /// </summary>
        void Update(DBKey key, List<MCrownList> list, MelrorixEnum.DeviceType deviceType, AsyncCallback UpdateAsyncCallbackEvent = null);
        void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        void ExecuteNonQuery(DBKey key, string sqlString);
        /// <summary>
        /// Returns the ints produced by the caller's SQL as a HashSet.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);
        void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes);
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);
        /// <summary>
        /// Like the other Crown interfaces, it takes plan uuids and a single device type.
        /// </summary>
        List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids, MelrorixEnum.DeviceType type);
    }
}
