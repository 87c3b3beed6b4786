/*
 * Writes KeyWord rows and then refreshes the per-group local-state and tag counters from
 * MaterialBaseRepository for the groups touched. Unlike the style repositories, the counters are
 * updated after the keyword write has committed and its context has closed, through base methods
 * that take the DBKey. An exception from a counter update therefore reaches the caller after the
 * keyword change is already stored. Insert normalizes tags and visit URLs before storing, and
 * delete looks up the affected groups before removing rows.
 */
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using MyTools = RENNOTIA.Common.MyTools;


namespace RENNOTIA.DalSqlite.Implements
{
    public class KeyWordRepository : MaterialBaseRepository, IKeyWordRepository
    {
        public KeyWordRepository(ILogService log)
            : base(log)
        {

        }

        /// <summary>
        /// 根据索引获取关键字列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public IEnumerable<KeyWord> GetListByIndex(DBKey dbKey, int[] indexs)
        {
            // Matches UUID against the given integer array through the framework's In operator.
            return GetList<KeyWord>(dbKey, m => Melrorix.Framework.Database.Operator.In(m.UUID, indexs));
        }

        /// <summary>
        /// 获取所有去重tag值
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllRepeatTags(DBKey dbKey)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // Distinct runs on the returned RepeatTag values, so each value appears once in
                // the list.
                return dbContext.From<KeyWord>().Select(m => m.RepeatTag, true).Distinct().ToList();
            }
            catch (Exception e)
            {
                if (dbContext != null)
                    dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        /// <summary>
        /// 重写新增
        /// </summary>
        /// <returns></returns>
        public new long InsertList(DBKey dbKey, IEnumerable<KeyWord> list, bool ifCountStatus = true)
        {
            int count = 0;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                //填充系统字段
                foreach (var item in list)
                {
                    // Existing UUIDs are kept; empty ones get a generated KeyWord uuid.
                    item.UUID = string.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.KeyWord) : item.UUID;
                    // Tag collapses to two values: Insert or Upload_Insert become Insert, and
                    // every other value becomes Normal.
                    item.Tag = item.Tag == OnlineType.Insert || item.Tag == OnlineType.Upload_Insert ? OnlineType.Insert : OnlineType.Normal;
                    // Both visit URLs pass through MyTools.GetFormatUrl before they are stored.
                    item.VisitUrl = MyTools.GetFormatUrl(item.VisitUrl);
                    item.MobileVisitUrl = MyTools.GetFormatUrl(item.MobileVisitUrl);
                }
                // Field filling happens before the transaction opens, so the caller's items stay
                // changed even if the insert later fails.
                dbContext.BeginTransaction();
                count = dbContext.From<KeyWord>().InsertList(list, true);
                dbContext.Commit();
            }
            catch (Exception e)
            {
                if (dbContext != null)
                    dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
            if (ifCountStatus)
            {
                // Distinct group uuids are recounted after Close, outside the insert's
                // transaction.
                var groupids = list.Select(m => m.Groupuuid).Distinct();
                base.UpdateLocalStateCount(dbKey, groupids);
                base.UpdateTagCount(dbKey, groupids);
            }
            return count;
        }

        /// <summary>
        /// 重写删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public new int Delete(DBKey dbKey, System.Linq.Expressions.Expression<Func<KeyWord, bool?>> predicate = null)
        {
            // The explicit true selects the three-argument overload below, which recounts groups.
            return Delete(dbKey, predicate, true);
        }

        /// <summary>
        /// 重写删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <param name="ifCountStatus"></param>
        /// <returns></returns>
        public  new int Delete(DBKey dbKey, System.Linq.Expressions.Expression<Func<KeyWord, bool?>> predicate = null, bool ifCountStatus = true)
        {
            IEnumerable<string> groupUuids = null;
            if (predicate != null)
            {
                // Affected groups are collected before the delete, while the matching rows still
                // exist; with a null predicate none are collected.
                groupUuids = GetDistinctGroupUuids(dbKey, predicate);
            }

            int count;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // No transaction is opened here, and with a null predicate every keyword row is
                // deleted.
                count = dbContext.From<KeyWord>().Where(predicate, predicate != null).Delete(true);
            }
            catch (Exception e)
            {
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
            // The recount runs only when there is a predicate, ifCountStatus is set and at least
            // one group was found.
            if (predicate != null && ifCountStatus && groupUuids!=null && groupUuids.Count() > 0)
            {
                base.UpdateLocalStateCount(dbKey, groupUuids);
                base.UpdateTagCount(dbKey, groupUuids);
            }
            return count;
        }

        /// <summary>
        /// 重写全更新
        /// </summary>
        /// <returns></returns>
        public new int UpdateList(DBKey dbKey, IEnumerable<KeyWord> keyWords, System.Linq.Expressions.Expression<Func<KeyWord, object>> updateColumns, bool ifCountStatus = true)
        {
            int count;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                count = dbContext.From<KeyWord>().Update(keyWords, updateColumns, true);
                dbContext.Commit();
            }
            catch (Exception e)
            {
                if (dbContext != null) dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
            // When no entities are given, groupids is empty and the recount is skipped.
            if (ifCountStatus)
            {
                var groupids = keyWords.Select(m => m.Groupuuid).Distinct();
                if (groupids.Any())
                {
                    base.UpdateLocalStateCount(dbKey, grpuuids: groupids);
                    base.UpdateTagCount(dbKey, grpuuids: groupids);
                }
            }
            return count;
        }

    }
}
