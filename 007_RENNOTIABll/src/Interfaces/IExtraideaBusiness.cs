/*
 * Contract for Extraidea records on the plan-group, material and base contracts. It offers batch
 * insert and a column-selective update, lookups that return results in string-keyed dictionaries,
 * and a same-idea check within one group.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IExtraideaBusiness : IPlanGroupMaterialBusiness, IMaterialBusiness, IBaseBusiness
    {
        long InsertList(DBKey dbKey, IEnumerable<Extraidea> models);

        int UpdateList(DBKey dbKey, IEnumerable<Extraidea> extraideas, Expression<Func<Extraidea, object>> updateColumns = null,bool ifCountStatus = true);

        #region Task Start

        /// <summary>
        /// Returns idea lists grouped under string keys for the given plan and groups; the next
        /// overload adds a DeviceType argument.
        /// </summary>
        Dictionary<string, IEnumerable<Extraidea>> GetExtraideasByPlanUuid(DBKey dbKey, string planUuid, IEnumerable<string> groupUuids);

        Dictionary<string, IEnumerable<Extraidea>> GetExtraideasByPlanUuid(DBKey dbKey, string planUuid, IEnumerable<string> groupUuids, DeviceType deviceType);

        /// <summary>
        /// Takes string ids, unlike the long ids taken by the CrownCommonKey contracts' method of
        /// the same name, and yields one Extraidea per key.
        /// </summary>
        Dictionary<string, Extraidea> GetExtraideaByExtraideaIds(DBKey dbKey, string[] extraideaIds);



        #endregion

        #region For Task Check

        

        /// <summary>
        /// The plan uuid, group uuid and DeviceType together scope the check, which returns a bool.
        /// </summary>
        bool IsHaveSameIdeaInOneGroup(DBKey dbKey, string planuuid, string groupuuid, DeviceType type);

        #endregion
    }
}
