/*
 * Declares storage for MShadowIdea records per DBKey: insert, update and delete, several GetList
 * overloads, and status counts.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
namespace RENNOTIA.DalInterface
{
    public interface IShadowIdea
    {
        #region 接口

        void Insert(DBKey key, List<MShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// Returns long values and takes no filter.
        /// </summary>
        List<long> GetList(DBKey key);

        /// <summary>
        /// Same long result, driven by raw SQL.
        /// </summary>
        List<long> GetList(DBKey key, string sql);

        /// <summary>
        /// Looks records up by string uuids.
        /// </summary>
        List<MShadowIdea> GetShadow(DBKey key, List<string> uuids);

        List<MShadowIdea> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EShadowIdea[] columns);

        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);
        void Update(DBKey key, List<MShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvnet = null);

        Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList);
        #endregion
    }
}
