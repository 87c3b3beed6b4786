/*
 * Declares subchain storage on the material-style contract for SubchainEntity. It has typed reads,
 * text search with optional MaterialStyleEntity ordering, condition search with a merge-status
 * count, lookup by UUID, batch insert, update, delete and content update. Unlike the picture-text
 * and single-image contracts it has no restore, single insert or binding-data members.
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
    public interface ISubchainBusiness:IMaterialStyleBusiness
	{
        IEnumerable<SubchainEntity> GetListByType(DBKey dbKey, MelrorixEnum.MaterialType[] MaterialTypes);

        IEnumerable<SubchainEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<System.Func<MaterialStyleEntity, object>> orderField = null);

        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);

        IEnumerable<SubchainEntity> GetSearchList(DBKey dbKey, SearchCondition condition);

        SubchainEntity GetSingleByUUID(DBKey dbKey, string uuid);

        long InsertList(DBKey dbKey, IEnumerable<SubchainEntity> list, bool ifCountStatus=true);

        int Update(DBKey dbKey, SubchainEntity entity);

        int UpdateList(DBKey dbKey, IEnumerable<SubchainEntity> list);

        void DeleteList(DBKey dbKey, IEnumerable<SubchainEntity> list);

        int UpdateContent(DBKey dbKey, IEnumerable<SubchainEntity> list);
	}
}
