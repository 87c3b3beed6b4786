/*
 * Reads and writes Plan entities in SQLite for a DBKey. Most members either defer to the generic
 * MaterialBaseRepository methods or take a db context from dbKey.GetDbContext(). Those
 * context-based methods wrap writes in BeginTransaction/Commit, pass any exception to OnException
 * and rethrow it, and always call Close in finally. Both failed-check queries use the raw
 * SQLiteConnection from ManagerConnection, one through hand-built parameters and one through
 * Dapper. The plan-type and repeat-tag helpers delegate to DPlan or reuse Update/UpdateList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SQLite;
using System.Data;
using Dapper;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.DalSqlite.Interfaces;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Plan = RENNOTIA.Model.Entity.PlanEntity;

namespace RENNOTIA.DalSqlite.Implements
{
    public class PlanRepository : MaterialBaseRepository, IPlanRepository
    {
        public PlanRepository(ILogService log) : base(log) { }


        #region IGenericRepository<T> 成员

        /// <summary>
        /// A null predicate is passed through unchanged to the generic base method.
        /// </summary>
        public Plan GetSingle(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null)
        {
            return GetSingle<Plan>(dbKey, predicate);
        }

        /// <summary>
        /// This overload is chosen whenever the argument is typed as List&lt;string&gt;. Other
        /// IEnumerable&lt;string&gt; arguments go to the Dapper overload below. A null planuuids
        /// throws in the foreach.
        /// </summary>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, List<string> planuuids)
        {
            List<MCheckFailedModel> mlist = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbKey);
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
            List<string> paramNames = new List<string>();
            foreach (string uuid in planuuids)
            {
                // The placeholders are numbered by position. For example, three uuids give
                // @p0,@p1,@p2, and these are joined into the IN list.
                string paramName = "@p" + paramNames.Count;
                paramNames.Add(paramName);
                cmd.Parameters.AddWithValue(paramName, uuid);
            }
            var s = String.Join(",", paramNames);
            // Only plans with both a nonzero localstate and a nonzero tag are returned, in
            // whatever order SQLite yields them.
            cmd.CommandText = @"select cpcplanname,localstate
                                                    from plan
                                                    where localstate<>0 and tag <>0 and  Planuuid in (" + s + ")";
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel mcf = new MCheckFailedModel();
                    // Each row gets the same fixed type label. Both name and planname carry
                    // cpcplanname, and Failcode is localstate converted to int.
                    mcf.type = "推广计划";
                    mcf.planname = reader["cpcplanname"].ToString();
                    mcf.Failcode = Convert.ToInt32(reader["localstate"]);
                    mcf.name = reader["cpcplanname"].ToString();
                    mlist.Add(mcf);
                }
            }
            }
            return mlist;
        }

        #region IGenericRepository<Plan> 成员

        public IEnumerable<Plan> GetList(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null,
            Expression<Func<Plan, object>> orderField = null,
            Expression<Func<Plan, object>> partialColumns = null)
        {
            return GetList<Plan>(dbKey, predicate, orderField, partialColumns);
        }

        /// <summary>
        /// Opens a context only so it can be closed in finally. The query itself goes through the
        /// base GetList with the same paging and column arguments.
        /// </summary>
        public IEnumerable<Plan> GetList(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs,
            string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                return GetList<Plan>(dbKey, whereSql, inUUIDs, orderSql, startIndex, pageSize, partialColumns);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
           
        }

        /// <summary>
        /// A null updateColumns is forwarded as is. The single plan is wrapped in a one-element
        /// list, so it shares the batch update path.
        /// </summary>
        public int Update(DBKey dbKey, Plan plan, Expression<Func<Plan, object>> updateColumns = null)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                dbContext.BeginTransaction();
                int result = dbContext.From<Plan>().Update(new List<Plan> { plan }, updateColumns);
                dbContext.Commit();
                return result;
            }
            catch (Exception ex)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }

        }

        /// <summary>
        /// All plans are updated in one transaction. If any row fails, the whole batch is rolled
        /// back before the exception is rethrown.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<Plan> plans, Expression<Func<Plan, object>> updateColumns)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                dbContext.BeginTransaction();
                int result = dbContext.From<Plan>().Update(plans, updateColumns);
                dbContext.Commit();
                return result;
            }
            catch (Exception ex)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        /// <summary>
        /// Only UUID and Cpcplanname are selected, so every other field of the returned plans keeps
        /// its default value.
        /// </summary>
        public IEnumerable<Plan> GetUploadPlans(DBKey dbkey)
        {
            var dbContext = dbkey.GetDbContext();
            try
            {
               
                // A plan qualifies if its own Tag is nonzero, or if any of its groups has a
                // nonzero tagcount or tag.
                string sql = @"select Planuuid as UUID,Cpcplanname
                           from plan 
                           where Tag<>0 or  planuuid in(select distinct(planuuid) from [group] where tagcount<>0 or tag<>0) ";


                var result = dbContext.Query<Plan>(sql, null, true).ToList();

                return result;
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }

           
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                List<string> uuidList = planuuids.ToList();
                // Dapper expands "in @uuidList" into one parameter per list element. The aliases
                // match the property names of MCheckFailedModel, and this query also fills
                // PlanUUID.
                string sql = @"
select
    '推广计划' as type,
    Planuuid as PlanUUID,
    cpcplanname as planname,
    cpcplanname as name,
    localstate as Failcode
from plan
where localstate<>0 and tag <>0 and  Planuuid in @uuidList";

                // The query runs on the connection from ManagerConnection, not on dbContext. The
                // context is only closed in finally.
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbKey);
                var result = conn.Query<MCheckFailedModel>(sql, new { uuidList }).ToList();

                return result;
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }

        }

        /// <summary>
        /// Returns the count reported by InsertList, widened from int to long.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<Plan> list)
        {
            int result = 0;
            var dbContext = dbKey.GetDbContext();
            try
            {
                foreach (Plan item in list)
                {
                    // Only a null or empty UUID gets a new PAC-type UUID. Existing UUIDs are kept.
                    item.UUID = String.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, MelrorixEnum.UUIDGeneratorType.PAC) : item.UUID;
                    // For example, a plan tagged renew becomes modify, and one tagged modify stays
                    // modify. Every other tag value becomes add.
                    item.Tag = item.Tag == MelrorixEnum.OnlineType.modify || item.Tag == MelrorixEnum.OnlineType.renew ? MelrorixEnum.OnlineType.modify : MelrorixEnum.OnlineType.add;
                }


                // The tagging loop above runs before the transaction, so its changes to the items
                // remain even if the insert is rolled back. The list must give back the same
                // objects when it is enumerated again here.
                dbContext.BeginTransaction();
                result = dbContext.From<Plan>().InsertList(list);
                dbContext.Commit();
                return result;
            }
            catch (Exception ex)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        public long Count(DBKey dbKey, string whereSql, IEnumerable<string> includeUUIDs)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                // Each Where is paired with a flag. The UUID filter is tied to a non-null
                // includeUUIDs, and the SQL filter to a non-empty whereSql.
                return dbContext.From<Plan>().Where(m => Operator.In(m.UUID, includeUUIDs), includeUUIDs != null)
                    .Where(whereSql, !string.IsNullOrEmpty(whereSql))
                    .Count();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }

        }

        /// <summary>
        /// Forwards with ifCountStatus set to true.
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null)
        {
            return Delete(dbKey, predicate, true);
        }

        public int Delete(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null, bool ifCountStatus = true)
        {
            int result;
            var dbContext = dbKey.GetDbContext();
            try
            {
                // The delete runs without a transaction. With a null predicate the flag is false,
                // so the delete is not narrowed by it.
                result = dbContext.From<Plan>().Where(predicate, predicate != null).Delete();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
            return result;
        }

        /// <summary>
        /// True when at least one plan has this tag and, if uuids is non-null, its UUID is in
        /// uuids.
        /// </summary>
        public bool IsHaveTag(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids)
        {
            var dbContext = dbKey.GetDbContext();
            try
            {
                return dbContext.From<Plan>().Where(m => m.Tag == tag)
                    .Where(m => Operator.In(m.UUID, uuids), uuids != null).Exists();
            }
            catch (Exception ex)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }

        }

        #endregion

        /// <summary>
        /// 自定义查询，由 DPlan 执行
        /// </summary>
        public IEnumerable<string> GetCustomQuery(DBKey key, string sqlstring)
        {
            return new DPlan().GetCustomQuery(key, sqlstring);
        }

        /// <summary>
        /// 计划某列的去重值，由 DPlan 执行
        /// </summary>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, IEnumerable<string> planUuids, EPlan column)
        {
            return new DPlan().GetDistinctColumnValuesByUuids(dBKey, planUuids.ToList(), column);
        }

        /// <summary>
        /// 计划uuid与推广类型的字典
        /// </summary>
        public Dictionary<string, MelrorixEnum.PlanType> GetPlanTypeDic(DBKey dbKey)
        {
            // Loads every plan and keys the result by UUID. Two plans with the same UUID would
            // make ToDictionary throw an ArgumentException.
            return GetList<Plan>(dbKey).ToDictionary(m => m.UUID, m => m.PlanType);
        }

        /// <summary>
        /// 推广类型由sourcePlanType改为plan.PlanType：写入计划（类型与随之改写的名称、标记）
        /// </summary>
        public int UpdatePlanType(DBKey dbKey, Plan plan, MelrorixEnum.PlanType sourcePlanType)
        {
            // Calls Update with no column list, so the whole plan object as passed is written.
            return Update(dbKey, plan);
        }

        /// <summary>
        /// 撤销推广类型的修改：库中该计划的类型由sourcePlanType改回备份的类型
        /// </summary>
        public int RestorePlanType(DBKey dbKey, Plan plan, MelrorixEnum.PlanType sourcePlanType)
        {
            // The new object carries only the UUID, the backed-up PlanType and a NotModified
            // PlanTypeTag. The column list limits the write to PlanType and PlanTypeTag, so the
            // plan's other columns are not touched.
            var restored = new Plan { UUID = plan.UUID, PlanType = plan.PlanTypeBackup, PlanTypeTag = MelrorixEnum.ColumnState.NotModified };
            return UpdateList(dbKey, new[] { restored }, m => new { m.PlanType, m.PlanTypeTag });
        }

        /// <summary>
        /// 还原后重新校验计划名称重复：repeatTags为还原前的重复标记，resetedRepeatTags为还原后的，由 DPlan 执行
        /// </summary>
        public void ResetPlanRepeatTag(DBKey dbKey, string[] planuuids, string[] repeatTags, string[] resetedRepeatTags)
        {
            // Runs DPlan.DataValidation on the RepeatTag column, giving it the old and new tag
            // arrays side by side with planuuids.
            new DPlan().DataValidation(dbKey, planuuids, repeatTags, resetedRepeatTags, EValidationcolumn.RepeatTag);
        }

        #endregion
    }
}
