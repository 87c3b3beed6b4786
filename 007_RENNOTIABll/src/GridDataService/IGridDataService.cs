/*
 * Contract for paging grid data per MaterialType: a search condition is set per type, a count is
 * loaded under an IncrementMergeStatus, and rows or their long UUIDs are fetched by range. The two
 * range forms differ: GetGridUUIDs takes begin and end, while LoadGridData takes begin and count.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Entity.MaterialStyleContent;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.GridDataService
{
    public interface IGridDataService
    {
        List<long> GetGridUUIDs(MaterialType materialType, int begin, int end);
        void ResetBindingData();
        int LoadGridCount(MaterialType materialType, IncrementMergeStatus mergeStatus);
        IEnumerable<IMaterialEntity> LoadGridData(MaterialType materialType, int begin, int count);
        void SetSearchCondition(MaterialType materialType, SearchCondition condition);
    }
}
