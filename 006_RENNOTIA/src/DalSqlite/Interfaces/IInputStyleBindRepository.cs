using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 创意样式与创意绑定
    /// </summary>
    public interface IInputStyleBindRepository : IBaseRepository
    {
        /// <summary>
        /// Returns long, while the matching UpdateList returns int.
        /// </summary>
        long InsertList(DBKey dbKey, IEnumerable<InputStyleBind> list, bool ifCountStatus = true);

        /// <summary>
        /// The predicate defaults to null. Pass one whenever only some bindings should be removed.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<InputStyleBind, bool?>> predicate = null);

        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// 根据样式uuid查询样式下面有哪些创意ID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleUuids"></param>
        /// <returns></returns>
        IEnumerable<InputStyle> GetNeedUpdateInputListByStyleuuids(DBKey key, List<string> styleUuids);

        /// <summary>
        /// 更新创意绑定
        /// </summary>
        /// <param name="dbKey">数据库</param>
        /// <param name="entities">批量更新实体</param>
        /// <param name="updateColumns">要更新的列</param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<InputStyleBind> entities, Expression<Func<InputStyleBind, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// 根据创意id批量更新创意绑定关系
        /// </summary>
        /// <param name="dbKey">数据库</param>
        /// <param name="inputStyles">创意实体</param>
        void UpdateNeedUpdateInputListByStyleuuids(DBKey dbKey, IEnumerable<InputStyle> inputStyles);
    }
}
