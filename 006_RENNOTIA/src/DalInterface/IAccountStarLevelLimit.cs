using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.DalInterface
{
	/// <summary>
	/// 账户层级限制接口
	/// </summary>
	public interface IAccountStarLevelLimit
	{
		/// <summary>
		/// 清除表并添加账户层级列表,事务由外层保证
		/// </summary>
		void ClearAndUpdateAllLimits(DBKey key, List<MAccountStarLevelLimit> list);

		/// <summary>
		/// 获取账户层级限制的数据
		/// </summary>
		List<MAccountStarLevelLimit> GetAllLimits(DBKey key, List<SqlWhere> wheres = null, SqlGroup group = null, params EAccountStarLevelLimit[] columns);
	}
}
