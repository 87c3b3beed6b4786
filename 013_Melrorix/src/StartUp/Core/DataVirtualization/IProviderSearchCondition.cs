/*
 * Contract for a provider that holds a settable search condition and is given a database key.
 */
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;

namespace Melrorix.StartUp.Core.DataVirtualization
{
	/// <summary>
	/// 接口：提供查询条件功能
	/// </summary>
	public interface IProviderSearchCondition
	{
		RENNOTIA.Bll.Filter.SearchCondition SearchCondition { get; set; }

		void SetDBKey(DBKey dbKey);
	}
}
