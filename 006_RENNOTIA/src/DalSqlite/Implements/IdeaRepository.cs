/*
 * Inserts, updates and deletes creatives and sets their shadow status. InsertList, Delete and
 * UpdateList each write through their own context first. Only after that context is closed do they
 * refresh the per-group counters with the base class's UpdateLocalStateCount and UpdateTagCount,
 * keyed by the creatives' Groupuuid; ifCountStatus false skips that step. The id-based
 * UpdateShadowStatus clears the status and may reset the tag to 0, while the entity-based overload
 * writes only the status value it is given.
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
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Implements
{
    public class IdeaRepository : MaterialBaseRepository, IIdeaRepository
    {        
        public IdeaRepository(ILogService log):base(log)
        { }

        /// <summary>
        /// 批量插入创意,创意的Tag不管大于0还是等于0，全部转成0，以防在流程中将插入的创意当成更新操作。创意应该只有插入与不操作。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ifCountStatus">true时，自动更新 [物料本地更新状态数量表] 与 [物料上线要求更新状态数量表] 及所涉及的推广组本地状态数量 与推广组上线状态等</param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey, IEnumerable<Idea> list,bool ifCountStatus=true)
        {
            // Each creative is prepared before the transaction begins: a missing UUID is
            // generated, and Tag keeps only the insert marker (Insert or ServerError_Insert become
            // Insert, anything else None). The four URL fields pass through MyTools.GetFormatUrl.
            // These changes stay on the objects even if the insert later fails.
            long count = 0;
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                foreach (Idea item in list)
                {
                    item.UUID = string.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.Idea) : item.UUID;
                    //推V3-2需求  创意的Tag不管大于0还是等于0，全部转成0，以防在流程中将插入的创意当成更新操作
                    item.Tag = item.Tag == OnlineType.Insert || item.Tag == OnlineType.ServerError_Insert ? OnlineType.Insert : OnlineType.None;
                    item.VisitUrl = MyTools.GetFormatUrl(item.VisitUrl);
                    item.MobileVisitUrl = MyTools.GetFormatUrl(item.MobileVisitUrl);
                    item.ShowUrl = MyTools.GetFormatUrl(item.ShowUrl);
                    item.MobileShowUrl = MyTools.GetFormatUrl(item.MobileShowUrl);

                }
                dbContext.BeginTransaction();
                count = dbContext.From<Idea>().InsertList(list);
                dbContext.Commit();
                
            }
            catch (Exception ex) { if (dbContext != null) dbContext.Rollback(); OnException(ex); throw; }
            finally { dbContext.Close(); }

            // Distinct group uuids are used, so ten creatives spread over two groups refresh the
            // counters of just those two groups.
            if(ifCountStatus)
            {
                //更新状态统计
                var groupuuids = list.Select(m=>m.Groupuuid).Distinct();
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }
            return count;

        }

        public int Delete(DBKey dbKey, Expression<Func<Idea, bool?>> predicate = null)
        {
            // Forwards to the three-argument overload with the counter refresh turned on.
            return Delete(dbKey, predicate, true);
        }

        /// <summary>
        /// 批量删除创意，根据设置predicate条件过滤
        /// </summary>
        /// <param name="predicate">批量删除predicate条件，为空时删除全部创意</param>
        /// <param name="ifCountStatus">true是，自动更新 [物料本地更新状态数量表] 与 [物料上线要求更新状态数量表] 及所涉及的推广组本地状态数量 与推广组上线状态等</param>
        /// <returns></returns>
        public int Delete(DBKey dbKey, Expression<Func<Idea, bool?>> predicate = null,bool ifCountStatus=true)
        {
            //获取涉及到的推广组UUIDs
            IEnumerable<string> groupuuids = null;
            // The affected group uuids are read before the delete, since afterwards the matching
            // rows no longer exist. With a null predicate every creative is deleted, and because
            // groupuuids stays null, no counters are refreshed.
            if (predicate != null) groupuuids = GetDistinctGroupUuids(dbKey, predicate);

                int count = 0;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // This delete runs without an explicit transaction.
                count = dbContext.From<Idea>().Where(predicate, predicate != null).Delete();                
            }
            catch (Exception ex) { OnException(ex); throw; }
            finally { dbContext.Close(); }

            if (predicate != null && ifCountStatus && groupuuids != null  && groupuuids.Count() > 0)
            {
                //更新状态统计
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }

            return count;
        }




        /// <summary>
        /// 根据创意列表
        /// </summary>
        /// <param name="entities">创意列表，源创意关联的物料对象ID属性必须有值</param>
        /// <param name="updateColumns">需要更新的字段.可以为空，当为空时，表示为是更新tag</param>
        /// <param name="ifCountStatus">true时，自动更新 [物料本地更新状态数量表] 与 [物料上线要求更新状态数量表] 及所涉及的推广组本地状态数量 与推广组上线状态等</param>
        /// <returns>受影响的行数</returns>
        public int UpdateList(DBKey dbKey, IEnumerable<Idea> entities, Expression<Func<Idea, object>> updateColumns, bool ifCountStatus = true)
        {
             int count = 0;
             IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
             try
             {
                 dbContext.BeginTransaction();
                 count = dbContext.From<Idea>().Update(entities, updateColumns);
                 dbContext.Commit();          
             }
             catch (Exception ex) { if (dbContext != null) dbContext.Rollback(); OnException(ex); throw; }
             finally { dbContext.Close(); }

             if (ifCountStatus)
             {
                 //更新状态统计
                 var groupuuids = entities.Select(m => m.Groupuuid);
                 // Unlike InsertList, these group uuids are not made distinct, so a group is
                 // passed once for each updated creative in it.
                 if (groupuuids.Any())
                 {
                     UpdateLocalStateCount(dbKey, groupuuids);
                     UpdateTagCount(dbKey, groupuuids);
                 }                 
             }
             return count;

        }
  
         
        /// <summary>
        /// 根据 CreativeID 修改创意shadowStatus状态
        /// </summary>
        /// <param name="ideaids"></param>
        public void UpdateShadowStatus(DBKey dbKey, IEnumerable<long> ideaids)
        {
            // For each id, one Execute runs two statements, all inside one transaction.
            // ShadowStatus is set to an empty string, then tag becomes 0 only when all nine edited
            // fields equal their backup columns, and is otherwise kept. Example: if only Pause
            // differs from PauseBackup, the tag stays as it was. Because SQL equality with NULL is
            // never true, a pair where either side is NULL also keeps the tag.
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {   
                dbContext.BeginTransaction();
                foreach (var ideaid in ideaids)
                {
                    var sql = "update idea set ShadowStatus='' where ideaid=@ideaid;"
                    +"\r\nupdate idea"
                    +"\r\nset  tag =(case when Description1=Description1Backup and Description2=Description2Backup and title=TitleBackup and Preference=PreferenceBackup"
                                    +"                    and PauseBackup= Pause  and ShowUrl=ShowUrlBackup and  VisitUrlBackup=VisitUrl and  MobileVisitUrl=MobileVisitUrlBackup"
                                    +"                    and MobileShowUrl=MobileShowUrlBackup then 0 "
                    +"\r\nelse   tag end)"
                    +"\r\nwhere ideaid=@ideaid ";
                    dbContext.Execute(sql, new { ideaid = ideaid });
                }
                dbContext.Commit();
            }
            catch (Exception ex)
            {
                // A failure on any id rolls back the changes for every id in this call.
                if (dbContext != null) dbContext.Rollback(); OnException(ex); throw;
            }
            finally
            { dbContext.Close(); }
        }

        /// <summary>
        /// 根据 ideaList 修改创意shadowStatus状态，不包括Tag状态
        /// ※ update时，不能修改TAG状态.根据数据库查询出来的idea，状态可能会比较旧.也就是说TAG值已经过时了.
        /// </summary>
        /// <param name="ideas"></param>
        public void UpdateShadowStatus(DBKey dbKey, IEnumerable<Idea> ideas)
        {
            // Each creative's ShadowStatus is written by its Id, one statement per row within one
            // transaction, so a failure leaves no row changed.
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                foreach (Idea item in ideas)
                {
                    var sql = "UPDATE [Idea] SET ShadowStatus=@ShadowStatus WHERE IdeaID=@IdeaID ";
                    dbContext.Execute(sql, new { IdeaID = item.Id, ShadowStatus = item.ShadowStatus });
                }
                dbContext.Commit();
            }
            catch (Exception ex)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(ex);
                throw;
            }
            finally
            { dbContext.Close(); }
        }
    }
}
