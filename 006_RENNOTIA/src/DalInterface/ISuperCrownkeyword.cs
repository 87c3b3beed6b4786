/*
 * Declares data access for MSuperCrownkeyword records, each call aimed at a database through a
 * DBKey. Reads take raw where strings or SqlWhere lists, and one overload adds params columns.
 * Updates, validation and failed-check lookups take a MelrorixEnum.DeviceType. Raw-SQL members
 * return strings, int sets or single objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using MelrorixEnum=RENNOTIA.Model.MelrorixEnum;
namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Every member takes a DBKey first.
    /// </summary>
    public interface ISuperCrownkeyword
    {
        #region 接口
        /// <summary>
        /// A call with only the key matches this overload and the SqlWhere one equally and does not
        /// compile, so give wheres a definite type.
        /// </summary>
        List<MSuperCrownkeyword> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// SqlWhere-list form of the string-filter read.
        /// </summary>
        List<MSuperCrownkeyword> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// A call that passes no columns resolves to the first string overload, since C# prefers a
        /// method that needs no params expansion; pass at least one ESuperCrownkeyword to reach
        /// this one.
        /// </summary>
        List<MSuperCrownkeyword> GetList(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup @group = null, SqlLimit limit = null, params ESuperCrownkeyword[] columns);

        /// <summary>
        /// Raw where string with a DataTable result.
        /// </summary>
        DataTable GetTableALL(DBKey key, string wheres = null, List<SqlSort> sorts = null, SqlGroup @group = null, SqlLimit limit = null);

        /// <summary>
        /// Filters with SqlWhere and names the column as a string.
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
        List<MSuperCrownkeyword> Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent = null);
        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MSuperCrownkeyword> list, MelrorixEnum.DeviceType devicetype, AsyncCallback UpdateAsyncCallbackEvent = null);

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
        /// Takes startSql and an optional SqlWhere list rather than one finished statement.
        /// </summary>
        void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres = null);

        /// <summary>
        /// Raw SQL whose result comes back as a HashSet of ints.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);

        /// <summary>
        /// SQLite parameters are optional and default to null.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);

        /// <summary>
        /// Raw SQL returning a list of strings.
        /// </summary>
        List<string> GetUuidCustomQuery(DBKey key, string sqlstring);
        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        void DataValidation(DBKey key, string[] groupuuids,string[] repeatTags, MelrorixEnum.DeviceType deviceTypes);
        /// <summary>
        /// Distinct group uuids; wheres is optional.
        /// </summary>
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Keyword uuids are strings here, and the chosen column's values come back in a
        /// HashSet&lt;int&gt;, so duplicate values collapse to one.
        /// </summary>
        HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ESuperCrownkeyword column);

        /// <summary>
        /// Failed checks narrowed by plan uuids and one DeviceType.
        /// </summary>
        List<MCheckFailedModel> getFailedlist(DBKey key, List<string> planuuids, MelrorixEnum.DeviceType type);
        #endregion
    }
}
