using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Data-access contract for monitor (MMonitor) rows. Unlike ideas and keywords, Insert and
    /// Update here have no ifCountStatus switch.
    /// </summary>
    public interface IMonitor
    {
        #region 数据操作
        
        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MMonitor> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MMonitor> list, AsyncCallback UpdateAsyncCallbackEvnet = null);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        List<MMonitor> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EMonitor[] columns);

        #endregion
    }
}
