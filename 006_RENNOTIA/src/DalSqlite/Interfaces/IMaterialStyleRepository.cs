/*
 * Declares data access for style materials, with MaterialStyle aliased to MaterialStyleEntity
 * throughout. Beside the expression-based queries it offers SQL-text forms, namely Count and a
 * paged GetList that take where and order text plus uuid lists. It also has a batched upload read
 * that hands each batch to a callback, uuid lookups for upload and shadow upload, and delete by
 * uuid.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MaterialStyle = RENNOTIA.Model.Entity.MaterialStyleEntity;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 推荐样式
    /// </summary>
    public interface IMaterialStyleRepository : IMaterialBaseRepository
    {
        /// <summary>
        /// whereSql arrives as plain text rather than an expression, so the compiler checks none of
        /// the column names inside it.
        /// </summary>
        long Count(DBKey dbKey, string whereSql, IEnumerable<string> unIncludeUUIDs);

        int Delete(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null);
        /// <summary>
        /// Reached only when ifCountStatus is passed, because Delete(dbKey, predicate) binds to the
        /// overload above.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null, bool ifCountStatus = true);

        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="materialType"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, MelrorixEnum.MaterialType materialType);


        IEnumerable<MaterialStyle> GetList(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null,
                                                     Expression<Func<MaterialStyle, object>> orderField = null,
                                                     Expression<Func<MaterialStyle, object>> partialColumns = null);
        /// <summary>
        /// String-based counterpart of the expression GetList. The filter and order come as SQL
        /// text, partialColumns comes as column names, and startIndex and pageSize default to 0.
        /// </summary>
        IEnumerable<MaterialStyle> GetList(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null);
        MaterialStyle GetSingle(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null);


        /// <summary>
        /// 批量获取物料 (WAIT_UPLOAD)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="materialType">样式类型</param>
        /// <param name="tag">标签,OnlineType.WAIT_UPLOAD</param>
        /// <param name="batchCount">批量返回的数据条数</param>
        /// <param name="batchEntityCallback">批量结果回掉</param>
        /// <param name="columns">查询列[e.CrownType,e.Interaction]/new string[2]{"CrownType","Interaction"},注意落地库存储字段&大小写，not null</param>
        /// <returns></returns>
        IEnumerable<MaterialStyle> GetUploadMaterialBatch<TResult>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.OnlineType tag, int batchCount, Action<IEnumerable<MaterialStyle>> batchEntityCallback,
                                                                        Expression<Func<MaterialStyle, TResult>> columns = null);

        /// <summary>
        /// Non-generic form that puts materialType before tag, while the inherited generic
        /// GetUploadMaterialuuids&lt;TEntity&gt; takes tag first. A call without a type argument
        /// can bind only here.
        /// </summary>
        IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.OnlineType tag);
        /// <summary>
        /// Non-generic shadow lookup. Like the generic style form, it takes a MaterialType and no
        /// OnlineType tag, but it has no deviceType parameter.
        /// </summary>
        IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, MelrorixEnum.MaterialType materialType);

        /// <summary>
        /// 按uuid物理删除样式物料，有删除时为真
        /// </summary>
        bool DeleteMaterialStyleList(DBKey dbKey, IEnumerable<string> uuids);

        long InsertList(DBKey dbKey, IEnumerable<MaterialStyle> list, bool ifCountStatus = true);

        /// <summary>
        /// 更新推荐样式 
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="MaterialStyles"></param>
        /// <param name="updateColumns"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<MaterialStyle> MaterialStyles, Expression<Func<MaterialStyle, object>> updateColumns, bool ifCountStatus = true);
    }
}
