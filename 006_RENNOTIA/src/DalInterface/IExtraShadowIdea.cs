/*
 * Contract for MExtraShadowIdea records scoped by a DBKey. Two of the GetList overloads return
 * long values instead of records. The third builds records from chosen main, subchain and pic
 * columns. Inserts, updates and deletes take an optional AsyncCallback, and the delete filter is a
 * string.
 */
using System;
using RENNOTIA.Model;
using System.Collections.Generic;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// 扩展创意影子列表，Insert、GetList、Delete、Update
    /// </summary>
    public interface IExtraShadowIdea
    {
        /// <summary>
        /// 增加
        /// </summary>
        List<MExtraShadowIdea> Insert(DBKey key, List<MExtraShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent = null);

        /// <summary>
        /// 获取planAndGroup 扩展创意影子列表
        /// </summary>
        List<long> GetList(DBKey key);

        /// <summary>
        /// The caller supplies the SQL string, unlike the parameterless overload, and gets long
        /// values back.
        /// </summary>
        List<long> GetList(DBKey key,string sql);

        /// <summary>
        /// 生成列表
        /// </summary>
        List<MExtraShadowIdea> GetList(DBKey key,
                                 string wheres,
                                 List<SqlSort> sorts,
                                 SqlGroup group,
                                 SqlLimit limit,
                                EShadowExtraidea[] columns,
                                EShadowExtraideaSubchain[] subChainColumns,
                                EShadowExtraideaPic[] picColumns);

        /// <summary>
        /// 执行某语句
        /// </summary>
        void ExecuteNonQuery(DBKey key, string sqlString);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet = null);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(DBKey key, List<MExtraShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvent = null);
    }
}
