using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Data-access contract for ad copy (MIdea) rows held in the account's local database; every
    /// member takes the DBKey of the database it works on.
    /// </summary>
    public interface IIdea
    {
        /// <summary>
        /// 原生SQL语句
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <param name="wheres"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<MIdea> GetListCustom(DBKey key, string sql, List<SqlWhere> wheres,int pageNo, int pageSize);

        /// <summary>
        /// 查询出账户下所有的，重复创意左右
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        List<int> GetAllRepeatTags(DBKey key);
        /// <summary>
        /// Only the columns named in columns are read; an empty columns array leaves the column
        /// choice to the implementation.
        /// </summary>
        List<MIdea> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EIdea[] columns);

        /// <summary>
        /// The column list is typed as EKeyWord even though this is the ad-copy contract, so
        /// callers must pass keyword column values here.
        /// </summary>
        DataTable GetTableALL(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup @group = null, SqlLimit limit = null, params EKeyWord[] columns);
        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MIdea> list, AsyncCallback InsertAsyncCallbackEvent = null, bool ifCountStatus = true);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MIdea> list, AsyncCallback UpdateAsyncCallbackEvnet = null, bool ifCountStatus = true);

        /// <summary>
        /// 同时做创意删除与新增，整体通过事务提交保证数据完整性
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ideas"></param>
        void InsertAndUpdate(DBKey dbkey, List<MIdea> ideas);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        void DataValidation(DBKey key, string[] groupuuids,string[] aRepTags,string[] bRepTags, params EValidationcolumn[] columns);

        /// <summary>
        /// 执行一段SQL语句
        /// </summary>
        /// <param name="sqlString"></param>
        void ExecuteNonQuery(DBKey key, string sqlString);

        /// <summary>
        /// 列值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// Runs queryString exactly as given and returns a single value, so the caller builds the
        /// whole statement.
        /// </summary>
        object ExecuteScalarCustom(DBKey key, string queryString);
        /// <summary>
        /// Returns a set, so repeated state values in the result appear once.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);

        /// <summary>
        /// Runs sqlstring as given and returns each row's value as a string.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);

        /// <summary>
        /// Returns each matching ad group uuid once, for callers that refresh data per group.
        /// </summary>
        List<string> GetDistinctGroupUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Returns each matching campaign uuid once.
        /// </summary>
        List<string> GetDistinctPlanUuids(DBKey aDBKey, List<SqlWhere> wheres = null);

        /// <summary>
        /// Loads the ad copy rows whose uuids are listed in uuids.
        /// </summary>
        List<MIdea> GetEportIdeas(DBKey dbkey, List<string> uuids);

        /// <summary>
        /// Returns failed checks only for the campaigns listed in planuuids.
        /// </summary>
        List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids);

        /// <summary>
        /// Takes numeric ids (long) rather than string uuids.
        /// </summary>
        void UpdateShadowStatus(DBKey dbkey, List<long> ideaids);
        /// <summary>
        /// 获取各种状态的创意数量
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList);
    }
}
