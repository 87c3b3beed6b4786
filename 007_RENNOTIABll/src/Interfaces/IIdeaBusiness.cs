/*
 * Contract for Idea records on the plan-group, material, base and upload contracts. It counts
 * uploads, updates and deletes batches, and updates shadow ideas by id. It also groups a plan's
 * ideas under string keys, finds one idea by its text and url fields within a group, and updates
 * tags on a list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IIdeaBusiness : IPlanGroupMaterialBusiness, IMaterialBusiness, IBaseBusiness, IUploadBusiness
    {
        long CountUploadIdeasCount(DBKey dbkey, IEnumerable<string> planuuids,
            IEnumerable<string> groupUuids);

        /// <summary>
        /// Here updateColumns has no default, unlike the other UpdateList contracts, so callers
        /// must pass it, even as null.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<Idea> entities, Expression<Func<Idea, object>> updateColumns,
            bool ifCountStatus = true);

        void UpdateShadowIdea(DBKey dbKey, IEnumerable<long> ideaids);
        /// <summary>
        /// ifCountStatus defaults to true, matching the update contracts.
        /// </summary>
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true);


        #region For Task Start

        Dictionary<string, IEnumerable<Idea>> GetIdeasByPlanUuid(DBKey dbKey, string planUuid,
            IEnumerable<string> groupUuids);

        Idea GetIdeaByTitle(DBKey dbKey, string title, string desc1, string desc2, string visiturl, string showurl,
            string groupuuid);

        /// <summary>
        /// Takes no DBKey, unlike the other members of this contract.
        /// </summary>
        void UpdateIdeasTag(List<Idea> ideas);
        #endregion
    }
}
