/*
 * Writes super crown keyword rows, which have no child tables, so each operation touches only the
 * keyword table through a context from dbKey. Insert and update run in a transaction that is
 * rolled back and rethrown on failure. Delete runs a single statement without a transaction. After
 * a successful write, ifCountStatus decides whether group-level state and tag counts are refreshed
 * for the affected group UUIDs.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalSqlite.Interfaces;

namespace RENNOTIA.DalSqlite.Implements
{
    public class SuperCrownkeywordRepository : MaterialBaseRepository, ISuperCrownkeywordRepository
    {
        #region ctor

        public SuperCrownkeywordRepository(ILogService log)
            : base(log)
        {
        }

        #endregion

        #region 超级皇冠创意词相关

        /// <summary>
        /// Missing UUIDs come from UUIDGenerator. A Tag of NoChange or FaildNoChange is stored as
        /// NoChange and any other value as WaitAudit. Returns the insert count.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<SuperCrownkeyword> models, bool ifCountStatus = true)
        {
            int count;
            var db = dbKey.GetDbContext();
            try
            {
                //开启事务
                db.BeginTransaction();
                foreach (var model in models)
                {
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.SuperCrownkeyword) : model.UUID;
                    model.Tag = model.Tag == OnlineType.NoChange || model.Tag == OnlineType.FaildNoChange ?
                        OnlineType.NoChange : OnlineType.WaitAudit;
                }
                count = db.From<SuperCrownkeyword>().InsertList(models, true);
                //提交事务
                db.Commit();
            }
            catch (Exception ex)
            {
                if (db != null) db.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
            if (ifCountStatus)
            {
                var groupuuids = models.Select(m => m.Groupuuid);
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }
            return count;
        }

        /// <summary>
        /// This two-argument form passes true, so it always requests a count refresh.
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<SuperCrownkeyword, bool?>> predicate = null)
        {
            return Delete(dbKey, predicate, true);
        }

        /// <summary>
        /// Group UUIDs are collected before the delete, since the deleted rows can no longer be
        /// queried for them. Counts are refreshed only when a predicate was given, ifCountStatus is
        /// set and at least one group was found.
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<SuperCrownkeyword, bool?>> predicate = null, bool ifCountStatus = true)
        {
            IEnumerable<string> groupuuids = null;
            if (predicate != null)
            {
                groupuuids = this.GetDistinctGroupUuids(dbKey, predicate);
            }
            int count;
            var db = dbKey.GetDbContext();
            try
            {
                // The filter applies only when predicate is non-null; on failure there is no
                // rollback step, only logging and rethrow.
                count = db.From<SuperCrownkeyword>().Where(predicate, predicate != null).Delete();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
            if (predicate != null && ifCountStatus && groupuuids != null && groupuuids.Count() > 0)
            {
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }
            return count;
        }

        /// <summary>
        /// After commit, counts are refreshed once per distinct group, but only when ifCountStatus
        /// is set and at least one entity was passed.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<SuperCrownkeyword> entities,
            Expression<Func<SuperCrownkeyword, object>> updateColumns = null,
            bool ifCountStatus = true)
        {
            int count;
            var db = dbKey.GetDbContext();
            try
            {
                //开启事务
                db.BeginTransaction();
                count = db.From<SuperCrownkeyword>().Update(entities, updateColumns, true);
                //提交事务
                db.Commit();
            }
            catch (Exception ex)
            {
                if (db != null) db.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
            var groupuuids = entities.Select(m => m.Groupuuid).Distinct();
            if (ifCountStatus && groupuuids.Any())
            {
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }
            return count;
        }
        #endregion
    }
}
