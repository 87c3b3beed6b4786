/*
 * Declares picture-text storage on the material-style contract, with the same read, search,
 * insert, update, restore and delete set as picture sets, here for PicTextEntity. It adds refresh
 * of binding data for affected uuids and removal for one uuid. These two take no DBKey.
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
    public interface IPicTextBusiness:IMaterialStyleBusiness
	{
        List<string> PicTextIndexList { get; set; }
        IEnumerable<PicTextEntity> GetListByType(DBKey dbKey, MelrorixEnum.MaterialType[] MaterialTypes);

        IEnumerable<PicTextEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<System.Func<MaterialStyleEntity, object>> orderField = null);

        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);

        IEnumerable<PicTextEntity> GetSearchList(DBKey dbKey, SearchCondition condition);

        PicTextEntity GetSingleByUUID(DBKey dbKey, string uuid);

        long InsertList(DBKey dbKey, IEnumerable<PicTextEntity> list, bool ifCountStatus=true);

        int Update(DBKey dbKey, PicTextEntity entity);

        int UpdateList(DBKey dbKey, IEnumerable<PicTextEntity> list);

        void RefreshBindingData(IEnumerable<string> affectedUuids);

        void RemoveBindingData(string uuid);

        int RestoreList(DBKey dbKey, IEnumerable<PicTextEntity> list);

        void DeleteList(DBKey dbKey, IEnumerable<PicTextEntity> list);

        /// <summary>
        /// Takes no callback, unlike the picture-set content update.
        /// </summary>
        int UpdateContent(DBKey dbKey, IEnumerable<PicTextEntity> list);

        long Insert(DBKey dbKey, PicTextEntity entity);
	}
}
