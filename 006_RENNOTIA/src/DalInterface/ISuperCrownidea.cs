/*
 * Declares data access for MSuperCrownidea records, each call aimed at a database through a DBKey.
 * Filters arrive as raw where strings, as SqlWhere lists or as a SqlSelect, and one GetList
 * overload also picks columns for sub-chain and picture parts. Update, validation and failed-check
 * lookups take a MelrorixEnum.DeviceType, so callers must name the device the records belong to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using MelrorixEnum=RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.ColumnName;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Every member takes a DBKey first.
    /// </summary>
    public interface ISuperCrownidea
    {
        #region 接口
        /// <summary>
        /// A call with only the key, or with a bare null for wheres, fits this overload and the
        /// next one equally and does not compile, so pass wheres with a definite type.
        /// </summary>
        List<MSuperCrownidea> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// SqlWhere-list form of the string-filter overload before it.
        /// </summary>
        List<MSuperCrownidea> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// select has no default, so this overload is reached only with a SqlSelect argument.
        /// </summary>
        List<MSuperCrownidea> GetList(DBKey key, SqlSelect select, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// columns has no default, so this overload needs an ESuperCrownidea array; the sub-chain
        /// and picture column arrays stay optional.
        /// </summary>
        List<MSuperCrownidea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup @group, SqlLimit limit, ESuperCrownidea[] columns, ESuperCrownideaSubchain[] subChainColumns = null, ESuperCrownideaPic[] picColumns = null);

        /// <summary>
        /// Filters with a raw where string and returns a DataTable.
        /// </summary>
        DataTable GetTableALL(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup @group = null, SqlLimit limit = null);

        /// <summary>
        /// Filters with SqlWhere, though most reads here take strings.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// Raw SQL returning a single object.
        /// </summary>
        object ExecuteScalarCustom(DBKey key, string queryString);

        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        List<MSuperCrownidea> Insert(DBKey key, List<MSuperCrownidea> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MSuperCrownidea> list, MelrorixEnum.DeviceType devicetype, AsyncCallback UpdateAsyncCallbackEvent = null);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// 执行一段SQL语句
        /// </summary>
        /// <param name="sqlString"></param>
        void ExecuteNonQuery(DBKey key, string sqlString);

        /// <summary>
        /// Raw SQL whose result comes back as a HashSet of ints.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);

        /// <summary>
        /// SQLite parameters are optional and default to null.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        void DataValidation(DBKey key, string[] groupuuids,params MelrorixEnum.DeviceType[] deviceTypes);

        /// <summary>
        /// Distinct group uuids as strings; wheres is optional.
        /// </summary>
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Failed checks narrowed by plan uuids and one DeviceType.
        /// </summary>
        List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids, MelrorixEnum.DeviceType type);
        #endregion
    }
}
