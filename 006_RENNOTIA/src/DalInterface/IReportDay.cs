/*
 * Declares data access for report rows of type MReportDay, each call aimed at a database through a
 * DBKey. It offers structured reads as a List, BindingList or DataTable, single-value reads, list
 * writes with an optional callback, and raw-SQL reads mapped onto report models.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using System.Data;
using System.ComponentModel;
using RENNOTIA.Model.Common;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Every member takes a DBKey first.
    /// </summary>
    public interface IReportDay
    {
        #region 接口

        List<MReportDay> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EReportDay[] columns);
        /// <summary>
        /// A BindingList raises change notifications for data binding, which a plain List does not.
        /// </summary>
        BindingList<MReportDay> GetBindingList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EReportDay[] columns);
        /// <summary>
        /// Same filters, with the result as a DataTable.
        /// </summary>
        DataTable GetTable(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EReportDay[] columns);
        /// <summary>
        /// column is a string name and the result is an object to cast.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);
        /// <summary>
        /// Takes several SQL strings in one call rather than a single statement.
        /// </summary>
        void ExecuteCustomNonQuery(DBKey key, List<string> strSqlLiist);
        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MReportDay> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MReportDay> list, AsyncCallback UpdateAsyncCallbackEvnet = null);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// Raw SQL whose rows map onto MReportDay.
        /// </summary>
        List<MReportDay> GetCustomQuery(DBKey key, string sqlstring);

        /// <summary>
        /// Raw SQL returning a list of strings.
        /// </summary>
        List<string> GetUuidCustomQuery(DBKey key, string sqlstring);

        /// <summary>
        /// Raw SQL mapped onto MyReportModel.
        /// </summary>
        List<MyReportModel> GetModelReportOther(DBKey key, string sqlString);

        /// <summary>
        /// Raw SQL mapped onto MyReportall.
        /// </summary>
        List<MyReportall> GetModelReportAll(DBKey key, string sqlString);
        #endregion
    }
}
