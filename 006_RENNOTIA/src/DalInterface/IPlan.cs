using System;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Model;
using System.ComponentModel;
namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Data-access contract for campaign (MPlan) rows; every member takes the DBKey of the database
    /// it works on.
    /// </summary>
    public interface IPlan
    {
        #region 接口

        /// <summary>
        /// 获取列表 用与修改数据并上传的时候 加载Model类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        List<MPlan> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EPlan[] columns);

        /// <summary>
        /// 用于表格显示的时候调用
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        BindingList<MPlan> GetBindingList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EPlan[] columns);
        /// <summary>
        /// Returns the same rows as GetList, loaded into a DataTable.
        /// </summary>
        DataTable GetTable(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EPlan[] columns);
        /// <summary>
        /// Returns one value of column for the rows that match the given clauses.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MPlan> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MPlan> list, AsyncCallback UpdateAsyncCallbackEvnet = null);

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
        void DataValidation(DBKey key, params EValidationcolumn[] columns);
        /// <summary>
        /// This overload limits validation to the listed campaigns and their repeat tag sets; the
        /// one above passes none of these.
        /// </summary>
        void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns);
        /// <summary>
        /// 执行一段SQL语句
        /// </summary>
        /// <param name="sqlString"></param>
        void ExecuteNonQuery(DBKey key, string sqlString);

        /// <summary>
        /// Runs sqlstring as given and returns its values as strings.
        /// </summary>
        List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null);
        /// <summary>
        /// Campaign uuids are strings here; the result holds each value of column once.
        /// </summary>
        HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> planUuids, EPlan column);

        /// <summary>
        /// Loads the campaigns to be uploaded; no filter arguments are taken.
        /// </summary>
        List<MPlan> GetUploadPlans(DBKey dbkey);

        /// <summary>
        /// Returns failed checks only for the campaigns listed in planuuids.
        /// </summary>
        List<MCheckFailedModel> GetFailedlist(DBKey dbkey, List<string> planuuids);

        #endregion
    }
}
