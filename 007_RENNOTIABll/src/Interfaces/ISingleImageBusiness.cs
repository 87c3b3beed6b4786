/*
 * Declares single-image storage on the material-style contract for SingleImageEntity, with the
 * same read, search, insert, update, restore, delete and content-update set as picture sets and
 * picture texts. Like picture texts it adds binding-data refresh and removal without a DBKey, and
 * it has no index list property.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ISingleImageBusiness:IMaterialStyleBusiness
	{
        IEnumerable<SingleImageEntity> GetListByType(DBKey dbKey, MelrorixEnum.MaterialType[] MaterialTypes);

        IEnumerable<SingleImageEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<System.Func<MaterialStyleEntity, object>> orderField = null);

        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);

        IEnumerable<SingleImageEntity> GetSearchList(DBKey dbKey, SearchCondition condition);

        SingleImageEntity GetSingleByUUID(DBKey dbKey, string uuid);

        long InsertList(DBKey dbKey, IEnumerable<SingleImageEntity> list, bool ifCountStatus=true);

        int Update(DBKey dbKey, SingleImageEntity entity);

        int UpdateList(DBKey dbKey, IEnumerable<SingleImageEntity> list);

        void RefreshBindingData(IEnumerable<string> affectedUuids);

        void RemoveBindingData(string uuid);

        int RestoreList(DBKey dbKey, IEnumerable<SingleImageEntity> list);

        void DeleteList(DBKey dbKey, IEnumerable<SingleImageEntity> list);

        int UpdateContent(DBKey dbKey, IEnumerable<SingleImageEntity> list);

        /// <summary>
        /// Repeats IMaterialStyleBusiness.DeleteShadows with the same signature, so one public
        /// method implements both.
        /// </summary>
        void DeleteShadows(DBKey dbKey, IEnumerable<string> uuids);

        long Insert(DBKey dbKey, SingleImageEntity entity);
	}
}
