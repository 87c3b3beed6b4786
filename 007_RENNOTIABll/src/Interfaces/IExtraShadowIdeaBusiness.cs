/*
 * Contract for ExtraShadowIdea records. It deletes by long ids, group uuids or plan uuids, each
 * returning an int, inserts batches, and lists shadow material ids for plan ids, with plandIds
 * defaulting to null.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IExtraShadowIdeaBusiness : IBaseBusiness, IMaterialBusiness
    {
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids);

        int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids);

        int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids);

        long InsertList(DBKey dbKey, IEnumerable<ExtraShadowIdea> models);

        IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);
    }
}
