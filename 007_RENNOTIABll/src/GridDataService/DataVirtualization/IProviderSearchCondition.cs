/*
 * Contract pairing a read-write SearchCondition with a SetDBKey call that supplies a DBKey.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.GridDataService.DataVirtualization
{
    public interface IProviderSearchCondition
    {
        SearchCondition SearchCondition { get; set; }

        void SetDBKey(DBKey dbKey);
    }
}
