/*
 * Declares the keyword contract by combining the base, plan-group material and upload contracts.
 * It adds keyword batch insert, update and delete, lookups by plan, group, name or cpc, and tag
 * maintenance. The batch writers share an ifCountStatus flag that defaults to true.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IKeyWordBusiness : IBaseBusiness, IPlanGroupMaterialBusiness, IUploadBusiness
    {
        /// <summary>
        /// Sits beside the inherited two-argument IMaterialBusiness.DeleteByIds, which has no count
        /// flag, so an implementer supplies both methods.
        /// </summary>
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true);
        long InsertList(DBKey dbKey, IEnumerable<KeyWord> list, bool ifCountStatus = true);
        int UpdateList(DBKey dbKey, IEnumerable<KeyWord> keyWords, Expression<System.Func<KeyWord, object>> updateColumns = null, bool ifCountStatus = true);
        Dictionary<string, IEnumerable<KeyWord>> GetKeywordsByPlanUuid(DBKey dbKey, string planuuid, IEnumerable<string> groupuuids);

        IEnumerable<KeyWord> GetSameNameKeywords(DBKey dbKey, string groupuuid, string cpc);

        /// <summary>
        /// Unlike the storage members, this takes no DBKey.
        /// </summary>
        void UpdateKeywprdsTag(List<KeyWord> keywords);
        List<int> GetAllRepeatTags(DBKey dbKey);

        IEnumerable<KeyWord> GetListByNames(DBKey dbKey, string groupUUID, IEnumerable<string> names);
    }
}
