/*
 * Data-access contract for MExtraidea records scoped by a DBKey. It has the same members as the
 * Crown interfaces. Update takes no device type, and getFailedlist takes only plan uuids. Filters
 * for reads and Delete are strings, while ExecuteScalar and GetDistinctGroupUuids use SqlWhere
 * lists.
 */
using System;
using RENNOTIA.Model;
using System.Collections.Generic;
using System.Data;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Each method takes a DBKey that chooses the database to work on.
    /// </summary>
    public interface IExtraidea
    {
        List<MExtraidea> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// Its column sets are EExtraidea, EExtraideaSubchain and EExtraideaPic, and every argument
        /// is required.
        /// </summary>
        List<MExtraidea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, EExtraidea[] columns, EExtraideaSubchain[] subChainColumns, EExtraideaPic[] picColumns);
        DataTable GetTableALL(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        object ExecuteScalarCustom(DBKey key, string queryString);
        List<MExtraidea> Insert(DBKey key, List<MExtraidea> list, AsyncCallback InsertAsyncCallbackEvent = null);
        /// <summary>
        /// Unlike ICrownList.Update, it takes no device type.
        /// </summary>
        void Update(DBKey key, List<MExtraidea> list, AsyncCallback UpdateAsyncCallbackEvent = null);
        void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        void ExecuteNonQuery(DBKey key, string sqlString);
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);
        /// <summary>
        /// Optional SQLite parameters bind values into the caller's SQL, and the results are
        /// returned as strings.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);
        void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes);
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);
        /// <summary>
        /// Takes no device type, only the list of plan uuids.
        /// </summary>
        List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids);
    }
}
