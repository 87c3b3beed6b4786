/*
 * Declares picture-set storage on the material-style contract for PicSetEntity. It has typed
 * reads, text search, condition search with a merge-status count, lookup by UUID, and insert,
 * update, restore, delete and content update.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IPicSetBusiness:IMaterialStyleBusiness
	{
        List<string> PicSetIndexList { get; set; }
        IEnumerable<PicSetEntity> GetListByType(DBKey dbKey, MelrorixEnum.MaterialType[] MaterialTypes);

        /// <summary>
        /// orderField is typed on MaterialStyleEntity, not PicSetEntity, as in the sibling
        /// contracts. Null leaves ordering to the implementation.
        /// </summary>
        IEnumerable<PicSetEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<System.Func<MaterialStyleEntity, object>> orderField = null);

        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);

        IEnumerable<PicSetEntity> GetSearchList(DBKey dbKey, SearchCondition condition);

        PicSetEntity GetSingleByUUID(DBKey dbKey, string uuid);

        long InsertList(DBKey dbKey, IEnumerable<PicSetEntity> list, bool ifCountStatus=true);

        int Update(DBKey dbKey, PicSetEntity entity);

        int UpdateList(DBKey dbKey, IEnumerable<PicSetEntity> list);

        int RestoreList(DBKey dbKey, IEnumerable<PicSetEntity> list);

        void DeleteList(DBKey dbKey, IEnumerable<PicSetEntity> list);

        /// <summary>
        /// Unlike the picture-text, single-image and subchain content updates, this one also takes
        /// an UpdateCallback.
        /// </summary>
        int UpdateContent(DBKey dbKey, IEnumerable<PicSetEntity> list, RENNOTIA.Common.UpdateCallback callback);

        long Insert(DBKey dbKey, PicSetEntity entity);
	}
}
