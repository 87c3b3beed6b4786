/*
 * Declares data access for keyword records (MKeyWord), with each call aimed at a database through
 * a DBKey. Reads are built either from optional SqlWhere, SqlSort, SqlGroup and SqlLimit pieces or
 * from raw SQL strings. Writes take lists of MKeyWord with an optional AsyncCallback. Repeat
 * checks at plan, group and account scope return lists of ints, and other members return distinct
 * uuids, counts or failed-check records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Every member takes a DBKey as its first argument, so callers need one before any call.
    /// </summary>
    public interface IKeyWord
    {
        /// <summary>
        /// All filter arguments default to null and columns is a params list of EKeyWord, so a call
        /// with only the key is legal.
        /// </summary>
        List<MKeyWord> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EKeyWord[] columns);

        /// <summary>
        /// 查询出账户下所有的，重复关键词左右
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        List<int> GetAllRepeatTags(DBKey key);

        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        int GetCount(DBKey key, List<SqlWhere> wheres = null);

        /// <summary>
        /// Same parameters as GetList, but the rows come back as a DataTable instead of models.
        /// </summary>
        DataTable GetTable(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EKeyWord[] columns);

        /// <summary>
        /// Its signature matches GetTable exactly, so the parameters do not show how the two
        /// results differ; that is left to the implementation.
        /// </summary>
        DataTable GetTableALL(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup @group = null, SqlLimit limit = null, params EKeyWord[] columns);

        /// <summary>
        /// Here column is a plain string naming the column to read, unlike the EKeyWord values the
        /// list methods take, and the result is an object the caller must cast.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MKeyWord> list, AsyncCallback InsertAsyncCallbackEvent = null, bool ifCountStatus = true);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MKeyWord> list, AsyncCallback UpdateAsyncCallbackEvnet = null, bool ifCountStatus = true);

        /// <summary>
        /// 修改关键词后，重新提交 状态修改为待审核
        /// 字段[keywordstring,preurl,wurl,pcprice,status]
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        int Recommit(DBKey key, List<MKeyWord> mkeyword);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// 计数，按status计数时使用
        /// </summary>
        /// <param name="key"></param>
        /// <param name="column">EKeyWord.status</param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        Dictionary<string, int> GetCountGroupByColumn(DBKey key, EKeyWord column, List<SqlWhere> wheres = null);

        /// <summary>
        /// The caller writes the whole SQL statement, and the result is a list of strings.
        /// </summary>
        List<string> GetUuidCustomQuery(DBKey key, string sqlstring);

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns);

        /// <summary>
        /// The three repeat lookups share one shape: they take a MelrorixEnum.SearchMatching value
        /// and return a list of ints, and they differ only in the plan, group or account scope
        /// their names give.
        /// </summary>
        List<int> GetPlanRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching);
        /// <summary>
        /// Group-scope counterpart of the plan lookup.
        /// </summary>
        List<int> GetGroupRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching);
        /// <summary>
        /// Account-scope counterpart of the plan lookup.
        /// </summary>
        List<int> GetAccountRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching);
        /// <summary>
        /// 删除完后重复检查
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        List<int> GetDeleteRepeatKeyword(DBKey key, List<SqlWhere> wheres, string columnName,string add="");

        /// <summary>
        /// Raw-SQL form of ExecuteScalar, returning an object the caller casts.
        /// </summary>
        object ExecuteScalarCustom(DBKey key, string queryString);

        /// <summary>
        /// 执行一段SQL语句
        /// </summary>
        /// <param name="sqlString"></param>
        void ExecuteNonQuery(DBKey key, string sqlString);
        /// <summary>
        /// Takes startSql and a separate optional SqlWhere list, where the overload before it takes
        /// one finished statement.
        /// </summary>
        void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres = null);

        /// <summary>
        /// Distinct plan uuids as strings; wheres is optional.
        /// </summary>
        List<string> GetDistinctPlanUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Distinct group uuids as strings; wheres is optional.
        /// </summary>
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Keyword uuids come in as ints here, and the values of the chosen EKeyWord column come
        /// back in a HashSet&lt;int&gt;, so duplicate values collapse to one.
        /// </summary>
        HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<int> keywordUuids, EKeyWord column);

        /// <summary>
        /// SQLite parameters are optional and default to null; the results come back as ints.
        /// </summary>
        List<int> GetCustomQueryString(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);

        /// <summary>
        /// Paged raw query in which pageNo and pageSize are passed apart from the SQL text and the
        /// wheres.
        /// </summary>
        List<MKeyWord> GetListCustom(DBKey key, string searchSql, List<SqlWhere> wheres,int pageNo, int pageSize);

        /// <summary>
        /// Takes plan uuids and returns MCheckFailedModel records for them.
        /// </summary>
        List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids);

        /// <summary>
        /// 获取各种状态的关键词数量
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList);
    }
}
