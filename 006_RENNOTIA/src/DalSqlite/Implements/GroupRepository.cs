/*
 * Inserts and updates Group rows inside one transaction per call, and reads groups for failure
 * checks. After its transaction is closed, UpdateList passes the updated groups' UUIDs to the base
 * class's UpdateLocalStateCount and UpdateTagCount, so a failure there leaves the committed update
 * in place. InsertIncrementList drops groups whose UUID is already stored and hands the rest to
 * InsertList, which fills missing UUIDs and normalizes Tag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Dapper;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.DalSqlite.Implements
{
    public class GroupRepository : MaterialBaseRepository, IGroupRepository
    {
        public GroupRepository(ILogService log):base(log)
		{ } 

        /// <summary>
        /// 根据Groups列表更新组对象
        /// </summary>
        /// <param name="groups">要更新的组model</param>
        /// <param name="updateColumns">需要更新的字段.可以为空，当为空时，表示为是更新tag</param>
        /// <param name="ifCountStatus">true时，自动更新该批 推广组本地状态数量 与推广组上线状态</param>
        /// <returns>受影响的行数</returns>
        public int UpdateList(DBKey dbKey, IEnumerable<Group> groups, Expression<Func<Group, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int count = 0;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                count = dbContext.From<Group>().Update(groups, updateColumns);
                dbContext.Commit();
            }
            catch (Exception ex) { if (dbContext != null) dbContext.Rollback(); OnException(ex); throw; }
            finally { dbContext.Close(); }

            // The keys passed on are the groups' own UUIDs, with repeats removed; an empty group
            // list skips both counter refreshes.
            var planuuids = groups.Select(m => m.UUID).Distinct();

            if (ifCountStatus && planuuids.Any())
            {
                //更新状态统计
                UpdateLocalStateCount(dbKey, planuuids);
                UpdateTagCount(dbKey, planuuids);
            }
            return count;
        }

        public long InsertIncrementList(DBKey dbKey, IEnumerable<Group> list)
        {
            var uuids = list.Select(m => m.UUID).ToList();
            // Example: for UUIDs A, B and C where only B is stored, only A and C are inserted.
            // Duplicates within the list itself are not filtered here.
            var existing = new HashSet<string>(GetList<Group>(dbKey, m => m.UUID.In(uuids)).Select(m => m.UUID));
            return InsertList(dbKey, list.Where(m => !existing.Contains(m.UUID)).ToList());
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // Picks the groups of the given plans whose localstate and tag are both non-zero.
                // The left join keeps a group even when its plan row is missing, leaving the plan
                // columns null, and Failcode carries the localstate value.
                var failedGroupsSql = @"
select 
    '推广组' as type,
    p.Planuuid as PlanUUID,
    g.Groupuuid as GroupUUID,
    p.CpcPlanName as planname,
    g.GroupName as GroupName,
    g.GroupName as name,
    g.localstate as Failcode
from [group] g
left join [plan] p on g.Planuuid=p.Planuuid
where g.localstate<>0 and g.tag<>0 and  g.planuuid in @planuuids";

                // Dapper expands the array parameter into the list of values for the in clause.
                return dbContext.Query<MCheckFailedModel>(failedGroupsSql, new { planuuids = planuuids.ToArray() }).ToList();
            }
            catch (Exception ex) { OnException(ex); throw; }
            finally { dbContext.Close(); }
        }
 
        public IEnumerable<long> GetIdsByPlanIds(DBKey dbKey, IEnumerable<long> planidList)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
               // Returns the GroupID of every group whose CpcPlanId is in the given list.
               return  dbContext.From<Group>().Where(m => m.CpcPlanId.In(planidList)).Select(m => m.GroupID);
            }
            catch (Exception ex) { OnException(ex); throw; }
            finally { dbContext.Close(); }
        }



        /// <summary>
        /// 批量插入组对象
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey, IEnumerable<Group> list)
        {
            long count = 0;
            var dbContext = DBKeyHelper.GetDbContext(dbKey); 
            try
            {      
                dbContext.BeginTransaction();
                
                foreach (var item in list)
               {
                   // Missing UUIDs come from the group generator. Tag becomes Insert for Insert or
                   // ServerError_Insert and None otherwise. Unlike UpdateList, this method
                   // refreshes no counters.
                   item.UUID = string.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.Group) : item.UUID;
                   item.Tag = item.Tag == OnlineType.Insert || item.Tag == OnlineType.ServerError_Insert ? OnlineType.Insert : OnlineType.None;
               }
                 
                count = dbContext.From<Group>().InsertList(list);
                dbContext.Commit();
            }
            catch (Exception ex) { if (dbContext != null) dbContext.Rollback(); OnException(ex); throw; }
            finally { dbContext.Close(); }

            return count;
        }


        
    }
}
