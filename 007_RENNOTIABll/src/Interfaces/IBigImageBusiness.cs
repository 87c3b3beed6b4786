/*
 * Business contract for BigImageEntity records that joins the style, material, base and shadow
 * contracts. It adds queries by material types, search text and SearchCondition, plus single and
 * batch insert, update, restore, content update and delete. GetSearchCount takes an
 * IncrementMergeStatus while GetSearchList does not. Besides database writes, it exposes calls
 * that refresh or drop in-memory bound data by uuid.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IBigImageBusiness : IMaterialStyleBusiness, IMaterialBusiness, IBaseBusiness, IShadowBusiness
    {
        #region Models

        /// <summary>
        /// Takes an array of MaterialType values rather than a single type.
        /// </summary>
        IEnumerable<BigImageEntity> GetListByType(DBKey dbKey, MaterialType[] MaterialTypes);

        IEnumerable<BigImageEntity> GetListBySearchText(DBKey dbKey, string searchText,
            Expression<Func<MaterialStyleEntity, object>> orderField = null);

        long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus);

        IEnumerable<BigImageEntity> GetSearchList(DBKey dbKey, SearchCondition condition);

        /// <summary>
        /// The uuid is a string here, unlike the long UUIDs returned by
        /// IGridDataService.GetGridUUIDs.
        /// </summary>
        BigImageEntity GetSingleByUUID(DBKey dbKey, string uuid);

        /// <summary>
        /// ifCountStatus defaults to true, so callers pass false to turn it off.
        /// </summary>
        long InsertList(DBKey dbKey, IEnumerable<BigImageEntity> list, bool ifCountStatus = true);

        int Update(DBKey dbKey, BigImageEntity entity);

        /// <summary>
        /// Returns an int count, while InsertList and Insert return long.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<BigImageEntity> list);

        // 批量搜索时会用到，用来刷新内存中绑定的数据
        void RefreshBindingData(IEnumerable<string> affectedUuids);

        //修改固定URL时，将对应修改其内存中绑定的数据
        void RemoveBindingData(string uuid);


        // 专用于 垃圾箱 还原，因为要直接更改示意图
        int RestoreList(DBKey dbKey, IEnumerable<BigImageEntity> list);

        void DeleteList(DBKey dbKey, IEnumerable<BigImageEntity> list);

        /// <summary>
        /// 修改LocalPath,HtmlCode
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        int UpdateContent(DBKey dbKey, IEnumerable<BigImageEntity> list);

        long Insert(DBKey dbKey, BigImageEntity entity);

        #endregion
    }
}
