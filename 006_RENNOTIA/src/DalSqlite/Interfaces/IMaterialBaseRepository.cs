/*
 * Declares the shared generic queries that every material repository inherits, each addressed to a
 * store through a DBKey and typed by an entity parameter whose constraints decide which entity
 * types may be used. Most methods come in two families. One is filtered by plan and group uuids
 * and requires IPlanGroupMaterialEntity. The other is filtered by MaterialType and requires
 * IMaterialStyleEntity. Shadow variants require IIsShadowEntity. In most of these methods the type
 * parameter appears in no argument, and a lambda cannot fix it either, so C# cannot infer it and
 * callers must write the entity type in angle brackets.
 */
using Dapper;
using log4net;
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 物料基类
    /// </summary>
    public interface IMaterialBaseRepository : IBaseRepository
    {
         /// <summary>
         /// The predicate, device type and shadow flag are all optional and default to null.
         /// TEntity needs only IMaterialEntity here, so no plan or group contract is required.
         /// </summary>
         IEnumerable<long> GetMaterialIds<TEntity>(DBKey dbKey
                                                    , Expression<Func<TEntity, bool?>> predicate = null
                                                    , MelrorixEnum.DeviceType? deviceType = null
                                                    , bool? isShadow = null)
            where TEntity : class, IMaterialEntity;

        /// <summary>
        /// 获取物料 (WAIT_UPLOAD,UPLOADING)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="planuuids">计划uuid集合</param>
        /// <param name="groupuuids">推广组uuid集合</param>
        /// <param name="tag">标签,OnlineType.WAIT_UPLOAD/OnlineType.UPLOADING</param>
        /// <returns></returns>
        IEnumerable<string> GetUploadMaterialuuids<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity;

        /// <summary>
        /// Shadow counterpart of the plan/group GetUploadMaterialuuids. It takes no OnlineType tag
        /// and additionally requires IIsShadowEntity, so only entity types that implement that
        /// interface can be named.
        /// </summary>
        IEnumerable<string> GetUploadShadowMaterialuuids<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IIsShadowEntity, IMaterialEntity, IPlanGroupMaterialEntity;

        /// <summary>
        /// 批量获取物料 (WAIT_UPLOAD,UPLOADING)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="planuuids">计划uuid集合</param>
        /// <param name="groupuuids">推广组uuid集合</param>
        /// <param name="tag">标签,OnlineType.WAIT_UPLOAD/OnlineType.UPLOADING</param>
        /// <param name="batchCount">批量返回的数据条数</param>
        /// <param name="batchEntityCallback">批量结果回掉</param>
        /// <param name="columns">查询列[e.CrownType,e.Interaction]/new string[2]{"CrownType","Interaction"},注意落地库存储字段&大小写，not null</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetUploadMaterialBatch<TEntity, TResult>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids
                                                                , MelrorixEnum.OnlineType tag, int batchCount, Action<IEnumerable<TEntity>> batchEntityCallback,
                                                                  Expression<Func<TEntity, TResult>> columns = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity;
        /// <summary>
        /// Constrained like the plan/group upload methods. The predicate is optional and defaults
        /// to null.
        /// </summary>
        IEnumerable<string> GetDistinctGroupUuids<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity;
        /// <summary>
        /// Has a MaterialType-based twin further down, and which one binds depends on whether a
        /// plan uuid sequence or a MaterialType is passed. Here deviceType is optional, while in
        /// the twin it must be supplied.
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, MelrorixEnum.DeviceType? deviceType = null )
            where TEntity : class, IMaterialEntity;
       

        /// <summary>
        /// The two delete methods in this contract, this one and DeleteShadows, require TEntity to
        /// derive from BaseEntity. Every other method only requires a reference type. deviceType is
        /// optional.
        /// </summary>
        void DeleteByCpcPlanuuid<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, MelrorixEnum.DeviceType? deviceType = null)
         where TEntity : BaseEntity, IMaterialEntity, IPlanGroupMaterialEntity;


        /// <summary>
        /// 计数 (WAIT_UPLOAD)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="planuuids">计划uuid集合</param>
        /// <param name="notInGroupUuids">不允许的推广组uuid集合</param>
        /// <returns>混合计数列表</returns>
        IEnumerable<TEntity> GetUploadMaterialCount<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids, MelrorixEnum.DeviceType? deviceType = null)
                        where TEntity : class, IPlanGroupMaterialEntity;

        /// <summary>
        /// 是否存在物料
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbKey">db</param>
        /// <param name="tag">标签</param>
        /// <param name="uuids">筛选uuid列表(不能包含uuid时，表示全部检索)</param>
        /// <returns></returns>
        bool IsHaveTag<T>(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids = null)
            where T : class, IMaterialEntity;

        /// <summary>
        /// Takes primary-key ids rather than uuids, and requires only IIsShadowEntity, not
        /// IMaterialEntity.
        /// </summary>
        bool IsHaveShadow<T>(DBKey dbKey, IEnumerable<long> ids)
            where T : class, IIsShadowEntity;

        /// <summary>
        /// 获取批量uuids对应的主键
        /// </summary>
        /// <typeparam name="TEntity">数据实体</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        IEnumerable<long> GetIdsByUUIDs<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : class, IMaterialEntity;

        /// <summary>
        /// 根据uuids删除影子创意
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        void DeleteShadows<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : BaseEntity, IIsShadowEntity;

        /// <summary>
        /// 根据主键Id 得到uuids
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <param name="isShadow"></param>
        /// <returns></returns>
        IEnumerable<string> GetUUIDsByIds<TEntity>(DBKey dbKey, IEnumerable<long> ids, bool isShadow)
            where TEntity : class, IIsShadowEntity;

        /// <summary>
        /// 获取样式物料批量获取计算 (WAIT_UPLOAD)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="materialTypes">样式类型集合</param>
        /// <param name="deviceType">device</param>
        /// <returns>混合计数列表</returns>
        IEnumerable<TEntity> GetUploadMaterialCount<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes, MelrorixEnum.DeviceType? deviceType = null)
                        where TEntity : class, IMaterialStyleEntity;

        /// <summary>
        /// 获取样式物料 (WAIT_UPLOAD,UPLOADING)
        /// </summary>
        /// <param name="dbKey">db</param>
        /// <param name="tag">标签,OnlineType.WAIT_UPLOAD/OnlineType.UPLOADING</param>
        /// <returns></returns>
        IEnumerable<string> GetUploadMaterialuuids<TEntity>(DBKey dbKey, MelrorixEnum.OnlineType tag, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IMaterialStyleEntity;

        /// <summary>
        /// Style-material shadow lookup, constrained only to IMaterialStyleEntity, unlike its
        /// plan/group twin, which also demands IIsShadowEntity and IMaterialEntity. deviceType is
        /// optional.
        /// </summary>
        IEnumerable<string> GetUploadShadowMaterialuuids<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IMaterialStyleEntity;

        /// <summary>
        /// deviceType has no default here, so callers must pass it, even if only as null.
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType) 
            where TEntity : class, IMaterialEntity;
        /// <summary>
        /// Takes the same filters as the plan-based GetUploadMaterialCount, but notInGroupUuids is
        /// optional here while it is required there, and the answer is a bool instead of a sequence
        /// of entities.
        /// </summary>
        bool CheckHasUploadMaterials<TEntity>(DBKey dbKey
                               , IEnumerable<string> planuuids
                               , IEnumerable<string> notInGroupUuids = null
                               , MelrorixEnum.DeviceType? deviceType = null) where TEntity : class, IPlanGroupMaterialEntity;
        /// <summary>
        /// Style form whose filter is a single MaterialType, whereas the style
        /// GetUploadMaterialCount takes an array of MaterialType values.
        /// </summary>
        bool CheckHasUploadMaterials<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType = null) where TEntity : class, IMaterialStyleEntity;


        /// <summary>
        /// 是否存在影子物料
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbKey">db</param>
        /// <param name="tag">标签</param>
        /// <param name="uuids">筛选uuid列表(不能包含uuid时，表示全部检索)</param>
        /// <returns></returns>
        bool IsHaveShadowTag<T>(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids = null)
            where T : class, IIsShadowEntity;

        /// <summary>
        /// 是否有已删除的影子物料
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        bool IsHaveDeletedShadow<T>(DBKey dbKey, IEnumerable<long> ids)
            where T : class, IIsShadowEntity;

        /// <summary>
        /// 物料所在的计划uuid（去重）
        /// </summary>
        IEnumerable<string> GetPlanUUIDsByUUIDs<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : class, IPlanGroupMaterialEntity;

        /// <summary>
        /// 根据id获取标签，没有该物料时为null
        /// </summary>
        MelrorixEnum.OnlineType? GetTagById<TEntity>(DBKey dbKey, long id)
            where TEntity : class, IMaterialEntity;

    }
}
