/*
 * Declares data access for MUser records, each call aimed at a database through a DBKey. It offers
 * structured reads as a List or BindingList, single-value reads by column name, and list-based
 * insert, update and delete, each with an optional AsyncCallback.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using System.ComponentModel;
namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Every member takes a DBKey first.
    /// </summary>
    public interface IUser
    {
        #region 接口

        /// <summary>
        /// All filters default to null, and columns is a params list of EUser.
        /// </summary>
        List<MUser> GetList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EUser[] columns);
        /// <summary>
        /// A BindingList raises change notifications for data binding, which a plain List does not.
        /// </summary>
        BindingList<MUser> GetBindingList(DBKey key, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null, params EUser[] columns);
        /// <summary>
        /// column is a string name; cast the object result.
        /// </summary>
        object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres = null, List<SqlSort> sorts = null, SqlGroup group = null, SqlLimit limit = null);

        /// <summary>
        /// 从0索引，有几个“对象的属性”，就传入几列，不用检查对象属性值是否为空
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Insert(DBKey key, List<MUser> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 修改
        /// 字段顺序...，uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Update(DBKey key, List<MUser> list, AsyncCallback UpdateAsyncCallbackEvnet = null);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        #endregion
    }
}
