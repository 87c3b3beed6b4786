/*
 * Business layer for input-style bind records, each tied to a style, a plan and a group, in a
 * scheme database picked by a DBKey. Queries go straight to the repository. Every method that
 * inserts, updates or deletes binds first writes the change, then passes the affected style uuids
 * to UpdatePlanAndGroupCountByStyleuuid. That method rewrites the per-style plan and group counts.
 * The count must come after the write, so it sees the table as it now stands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.API.Melrorix;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using System.Linq.Expressions;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;
using RENNOTIA.Bll.Interfaces;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 应用记录
    /// </summary>
    public class InputStyleBindBusiness:BaseBusiness, IInputStyleBindBusiness
    {
        #region 成员变量、构造函数

        private ILogService _api;

        /// <summary>
        /// Repository that does all database reads and writes for the bind table, plus the
        /// per-style recount queries.
        /// </summary>
        private IInputStyleBindRepository _repository;

        /// <summary>
        /// 输入框皮肤Repository
        /// </summary>
        public InputStyleBindBusiness(ILogService log, IInputStyleBindRepository repository,IBaseRepository baseRepository)
            : base(baseRepository)
        {
            _api = log;

            _repository = repository;
        }

        #endregion 成员变量、构造函数

        #region 接口外访问的方法

        /// <summary>
        /// 根据Styleuuid获取InputStyleBind列表
        /// </summary>
        /// <param name="key">方案分离器</param>
        /// <param name="styleUuids">皮肤的Uuid</param>
        /// <returns>皮肤应用记录</returns>
        public IEnumerable<InputStyleBind> GetListByStyleUuid(DBKey key, IEnumerable<string> styleUuids)
        {
            // A null or empty set of style uuids returns a new empty list without building an IN
            // query.
            if(styleUuids == null || styleUuids.Count() == 0)
            {
                return new List<InputStyleBind>();
            }
            // Returns every bind whose Styleuuid is one of the given values.
            return _repository.GetList<InputStyleBind>(key, m => Operator.In(m.Styleuuid, styleUuids));
        }


        /// <summary>
        /// 获取要上载的所有控件应用
        /// </summary>
        /// <param name="dbkey">方案数据库的分离器</param>
        /// <param name="planuuids">要上载的方案</param>
        /// <param name="GroupUuids">要上载的计划组</param>
        /// <returns>控件应用信息</returns>
        public IEnumerable<InputStyleBind> GetUploadInputStyleBinds(DBKey dbkey, IEnumerable<string> planuuids, IEnumerable<string> GroupUuids)
        {
            // Keeps binds of the listed plans that are outside the listed groups and whose Tag is
            // not zero. GetUploaduuIds instead matches one exact tag value.
            return _repository.GetList<InputStyleBind>(dbkey, m => Operator.In(m.Planuuid, planuuids) && Operator.NotIn(m.Groupuuid, GroupUuids) && m.Tag != 0);
        }

        /// <summary>
        /// 获取得到需要上载的控件Uuid
        /// </summary>
        /// <param name="dbkey">方案数据库的分离器</param>
        /// <param name="planuuids">要上载的方案</param>
        /// <param name="notGroupuuids">不要上载的计划组</param>
        /// <returns>控件Uuid</returns>
        public IEnumerable<string> GetUploaduuIds(DBKey dbkey, IEnumerable<string> planuuids, IEnumerable<string> notGroupuuids, OnlineType tag)
        {
            // Same plan and group filter as GetUploadInputStyleBinds, but only for the one tag
            // given. Only the Binduuid of each match is returned.
            return _repository.GetList<InputStyleBind>(dbkey, m => m.Tag == tag && Operator.In(m.Planuuid, planuuids) && Operator.NotIn(m.Groupuuid, notGroupuuids)).Select(m => m.Binduuid);
        }

        /// <summary>
        /// 根据uuids获取控件应用记录
        /// </summary>
        /// <param name="dbkey">方案数据库的分离器</param>
        /// <param name="uuids">控件应用的uuid</param>
        /// <returns>控件应用</returns>
        public IEnumerable<InputStyleBind> GetInputStyleBindByUuids(DBKey dbkey, IEnumerable<string> uuids)
        {
            // Null or empty uuids return an empty list at once instead of querying.
            if(uuids == null || uuids.Count() == 0)
            {
                return new List<InputStyleBind>();
            }
            return _repository.GetList<InputStyleBind>(dbkey, m => Operator.In(m.Binduuid, uuids));
        }

        /// <summary>
        /// 获取失败列表
        /// </summary>
        /// <param name="dbKey">方案数据库的分离器</param>
        /// <param name="planuuids">方案uuid</param>
        /// <returns>失败记录</returns>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Passes the plan uuids to the repository's own failed-record query and returns its
            // result as is.
            return _repository.GetFailedList(dbKey, planuuids);
        }

        /// <summary>
        /// 删除输入框皮肤本地化记录
        /// </summary>
        /// <param name="dbKey">方案数据库分离对象</param>
        /// <param name="bindList">要删除的本地化记录</param>
        public void DeleteInputStyleBind(DBKey dbKey, IEnumerable<InputStyleBind> bindList)
        {
            // 目的：统计皮肤下的设置了多少方案和计划组

            // 1、获取涉及到的皮肤uuid
            IEnumerable<string> styleUuids = bindList.Select(b => b.Styleuuid.ToString()).Distinct();

            // 2、统计
            string[] bindUuids = bindList.Select(b => b.Binduuid.ToString()).ToArray();
            // Rows are deleted by bind uuid. The style uuids were taken from bindList above, so
            // the recount covers the styles that just lost binds.
            _repository.Delete(dbKey, m => Operator.In(m.Binduuid, bindUuids));


            // Recounts plans and groups for each style that appeared in bindList.
            UpdatePlanAndGroupCountByStyleuuid(dbKey, styleUuids);
        }

        /// <summary>
        /// 删除本地化信息表，清空本地化记录，用于初次同步
        /// </summary>
        /// <param name="dbKey">方案数据库分离对象</param>
        /// <returns>成功删除的行数</returns>
        public int DropTable(DBKey dbKey)
        {
            // Drops the whole bind table for this database. No recount runs afterwards.
            return _repository.DropTable<InputStyleBind>(dbKey);
        }

        /// <summary>
        /// 删除本地化信息表里的所有数据，用于上次本地化同步
        /// </summary>
        /// <param name="dbKey">方案数据库分离对象</param>
        /// <returns>成功删除的行数</returns>
        public int Delete(DBKey dbKey)
        {
            // Deletes every bind row but keeps the table. Style counts are not refreshed here
            // either.
            return _repository.Delete<InputStyleBind>(dbKey);
        }

        /// <summary>
        /// 统计皮肤下计划和计划组的数量
        /// </summary>
        /// <param name="styleUuids">要统计的皮肤uuid</param>
        public void UpdatePlanAndGroupCountByStyleuuid(DBKey dbKey, IEnumerable<string> styleUuids)
        {
            // Step one reads the rows that need new counts for these styles. Step two writes them
            // back, so the two calls must stay in this order.
            var inputList = _repository.GetNeedUpdateInputListByStyleuuids(dbKey, styleUuids.ToList());
            _repository.UpdateNeedUpdateInputListByStyleuuids(dbKey, inputList);
        }

        /// <summary>
        /// 插入列表，可一次性插入多条输入框皮肤本地化记录
        /// </summary>
        /// <param name="dbKey">方案数据库的分离器</param>
        /// <param name="list">要插入的输入框皮肤本地化记录</param>
        /// <returns>更新的行数</returns>
        public long InsertList(DBKey dbKey, IEnumerable<InputStyleBind> list)
        {
            // The rows are inserted first, so the recount below includes them. The returned count
            // is the repository's insert result, untouched by the recount.
            long inserted = _repository.InsertList(dbKey, list, true);

            // 获取所有皮肤uuid
            List<string> uuids = list.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            // 刷新皮肤表中使用该皮肤的方案、计划组个数
            UpdatePlanAndGroupCountByStyleuuid(dbKey, uuids);

            return inserted;
        }

        /// <summary>
        /// The binds are loaded before deleting, because their Styleuuid values are needed for the
        /// recount and cannot be read once the rows are gone. When no bind matches, the method
        /// returns with no delete and no recount.
        /// </summary>
        public void DeleteByCpcPlanuuid(DBKey aDbkey, IEnumerable<string> uuids)
        {
            IEnumerable<InputStyleBind> binds = _repository.GetList<InputStyleBind>(aDbkey, m => Operator.In(m.Planuuid, uuids));
            if (!binds.Any())
            {
                return;
            }
            _repository.Delete(aDbkey, m => Operator.In(m.Planuuid, uuids));
            IEnumerable<string> styleUuids = binds.Select(b => b.Styleuuid.ToString()).Distinct();
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, styleUuids);
        }

        #endregion 接口外访问的方法


        /// <summary>
        /// Same flow as DeleteByCpcPlanuuid, but the match is on Groupuuid: load the matches,
        /// return early if there are none, delete them, then recount their styles.
        /// </summary>
        public void DeleteByGroupUuids(DBKey aDbkey, IEnumerable<string> uuids)
        {
            IEnumerable<InputStyleBind> binds = _repository.GetList<InputStyleBind>(aDbkey, m => Operator.In(m.Groupuuid, uuids));
            if (!binds.Any())
            {
                return;
            }
            _repository.Delete(aDbkey, m => Operator.In(m.Groupuuid, uuids));
            IEnumerable<string> styleUuids = binds.Select(b => b.Styleuuid.ToString()).Distinct();
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, styleUuids);
        }

        /// <summary>
        /// updateColumns and ifCountStatus are passed to the repository unchanged. The recount then
        /// uses the Styleuuid values held by the entities passed in.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<InputStyleBind> entities, Expression<Func<InputStyleBind, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int updateCount = _repository.UpdateList(dbKey, entities, updateColumns, ifCountStatus);
            // 获取所有皮肤uuid
            List<string> uuids = entities.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            // 刷新皮肤表中使用该皮肤的方案、计划组个数
            UpdatePlanAndGroupCountByStyleuuid(dbKey, uuids);

            // Returns the row count from the repository update, not anything from the recount.
            return updateCount;
        }
    }
}
