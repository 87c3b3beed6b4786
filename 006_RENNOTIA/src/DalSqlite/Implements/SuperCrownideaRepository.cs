/*
 * Reads and writes super crown idea rows together with two child tables, pic rows and subchain
 * rows, which point back to their parent through Extraideauuid. Reads load the parents first, then
 * fetch each child table with one In query over the parent UUIDs and attach the grouped children
 * in memory. Insert, delete and update each run in one transaction on a context from dbKey. On
 * failure they roll back, log through OnException and rethrow, and they close the context in every
 * case. After commit, group-level state and tag counts are recomputed for the affected group
 * UUIDs, outside the transaction.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Dapper;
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
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Implements
{
    public class SuperCrownideaRepository : MaterialBaseRepository, ISuperCrownideaRepository
    {
        #region ctor

        public SuperCrownideaRepository(ILogService log)
            : base(log)
        {
        }

        #endregion

        #region 查询

        /// <summary>
        /// Hides the base GetList so callers get parents with their children attached. The two
        /// child queries run even when no parent matches. A parent with no child rows keeps
        /// whatever SubchainList or PicList it was built with.
        /// </summary>
        public new IEnumerable<SuperCrownidea> GetList(DBKey dbKey,
            Expression<Func<SuperCrownidea, bool?>> predicate = null,
            Expression<Func<SuperCrownidea, object>> orderField = null,
            Expression<Func<SuperCrownidea, object>> partialColumns = null)
        {
            var list = this.GetList<SuperCrownidea>(dbKey, predicate, orderField, partialColumns);
            var uuids = list.Select(m => m.UUID);
            var subchainList = GetList<SuperCrownideaSubchain>(dbKey, m => Operator.In(m.Extraideauuid, uuids));
            var picList = GetList<SuperCrownideaPic>(dbKey, m => Operator.In(m.Extraideauuid, uuids));

            // Grouping by parent UUID turns each attachment into one dictionary lookup; for
            // example, three pics for idea A and one for idea B give {A: 3 items, B: 1 item}.
            var subchaindic = subchainList.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());
            var picdic = picList.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());

            foreach (var item in list)
            {
                if (subchaindic.ContainsKey(item.UUID))
                {
                    item.SubchainList = subchaindic[item.UUID];
                }
                if (picdic.ContainsKey(item.UUID))
                {
                    item.PicList = picdic[item.UUID];
                }
            }
            return list;
        }

        #endregion

        #region 创意写入修改相关

        /// <summary>
        /// Writes every parent's children first, then sets each parent's Tag and inserts all
        /// parents, all in one transaction. The returned value is the parent insert's count only;
        /// child inserts are not counted.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<SuperCrownidea> models, bool ifCountStatus = true)
        {
            int count;
            var db = dbKey.GetDbContext();
            try
            {
                //开启事务
                db.BeginTransaction();
                foreach (var model in models)
                {
                    // The parent UUID has to be set before its children are processed, because
                    // empty child Extraideauuid values are filled from it.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.SuperCrownidea) : model.UUID;
                    var ListPic = model.PicList;
                    foreach (var item in ListPic)
                    {
                        // A child without a parent UUID takes the model's UUID.
                        item.Extraideauuid = string.IsNullOrEmpty(item.Extraideauuid) ? model.UUID : item.Extraideauuid;
                        item.UUID = string.IsNullOrEmpty(item.UUID) ? DbTools.NewGuid() : item.UUID;
                        // Urls pass through GetFormatUrl before they are stored, for pics here and
                        // for subchain links below.
                        item.PicUrl = MyTools.GetFormatUrl(item.PicUrl);
                    }
                    db.From<SuperCrownideaPic>().InsertList(ListPic, true);
                    var ListSubchain = model.SubchainList;
                    foreach (var item in ListSubchain)
                    {
                        item.Extraideauuid = string.IsNullOrEmpty(item.Extraideauuid) ? model.UUID : item.Extraideauuid;
                        item.UUID = string.IsNullOrEmpty(item.UUID) ? DbTools.NewGuid() : item.UUID;
                        item.Url = MyTools.GetFormatUrl(item.Url);
                    }
                    db.From<SuperCrownideaSubchain>().InsertList(ListSubchain, true);

                }

                foreach (var model in models)
                {
                    // The model's own UUID was already assigned before its children were written.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.SuperCrownidea) : model.UUID;

                    // A Tag of NoChange or FaildNoChange is stored as NoChange, and every other
                    // value is stored as WaitAudit.
                    model.Tag = model.Tag == OnlineType.NoChange || model.Tag == OnlineType.FaildNoChange ?
                        OnlineType.NoChange : OnlineType.WaitAudit;
                }
                count = db.From<SuperCrownidea>().InsertList(models, true);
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
                // Distinct keeps a group from being refreshed once per idea; for example, five
                // ideas spread over two groups give a list of two UUIDs.
                var groupuuids = models.Select(m => m.Groupuuid).Distinct().ToList();
                DOther.UpdateLocalStateCount(dbKey, groupuuids);
                DOther.UpdateTagCount(dbKey, groupuuids);
            }
            return count;
        }

        /// <summary>
        /// The group UUIDs are read before the delete, because the rows that carry them no longer
        /// exist afterwards.
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<SuperCrownidea, bool?>> predicate = null)
        {
            IEnumerable<string> groupuuids = null;
            if (predicate != null)
            {
                groupuuids = this.GetDistinctGroupUuids<SuperCrownidea>(dbKey, predicate);
            }
            int count;
            var db = dbKey.GetDbContext();
            try
            {
                //开启事务
                db.BeginTransaction();
                // The subquery reuses the parent predicate to match children by their parent's
                // UUID. Children are deleted first, because once the parents are gone this
                // subquery would find no UUIDs to match.
                var subqueryone = new SubQuery<SuperCrownidea>().Where(predicate).Select(s => s.UUID);
                db.From<SuperCrownideaSubchain>().Where(a => Operator.In(a.Extraideauuid, subqueryone), true).Delete();
                db.From<SuperCrownideaPic>().Where(a => Operator.In(a.Extraideauuid, subqueryone), true).Delete();
                // The second Where argument is predicate != null, so the filter is applied only
                // when a predicate is given.
                count = db.From<SuperCrownidea>().Where(predicate, predicate != null).Delete();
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
            if (predicate != null && groupuuids != null && groupuuids.Count() > 0)
            {
                UpdateLocalStateCount(dbKey, groupuuids);
                UpdateTagCount(dbKey, groupuuids);
            }
            return count;
        }

        /// <summary>
        /// Child rows are updated first, then all parents with the optional column selection, in
        /// one transaction. Only the parent update count is returned.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<SuperCrownidea> entities,
            Expression<Func<SuperCrownidea, object>> updateColumns = null,
            bool ifCountStatus = true)
        {
            int count = 0;
            var db = dbKey.GetDbContext();
            try
            {
                //开启事务
                db.BeginTransaction();
                foreach (var model in entities)
                {
                    //子链接
                    var ListSubchain = model.SubchainList;
                    // A null or empty child list is skipped, so that idea's stored children are
                    // left as they are.
                    if (ListSubchain != null && ListSubchain.Any())
                    {
                        db.From<SuperCrownideaSubchain>().Update(ListSubchain, true);
                    }
                    //图片一
                    var ListPic = model.PicList;
                    if (ListPic != null && ListPic.Any())
                    {
                        db.From<SuperCrownideaPic>().Update(ListPic, true);
                    }

                }
                count = db.From<SuperCrownidea>().Update(entities, updateColumns, true);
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
