/*
 * Stores and reads idea records together with their picture and sub-link child rows in SQLite.
 * Reads fetch the main rows first and then attach the children found by parent UUID. Inserts,
 * updates and deletes each open a context, run inside one transaction and close the context in a
 * finally block. After inserts, updates and filtered deletes, per-group counters are recomputed
 * from the distinct group UUIDs of the affected rows, after the transaction has finished.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model.MelrorixEnum;
using System.Data;
using RENNOTIA.Common;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// Inherits the generic list query and the counter helpers from MaterialBaseRepository.
    /// </summary>
    public class ExtraideaRepository : MaterialBaseRepository, Interfaces.IExtraideaRepository
    {

        public ExtraideaRepository(Melrorix.Framework.ILogService log) : base(log) { } 

        /// <summary>
        /// 获取列表
        /// </summary>
        public IEnumerable<Extraidea> GetList(DBKey dbKey, System.Linq.Expressions.Expression<Func<Model.Entity.Extraidea, bool?>> predicate = null, System.Linq.Expressions.Expression<Func<Extraidea, object>> orderField = null, System.Linq.Expressions.Expression<Func<Extraidea, object>> partialColumns = null)
        {
            //获取主数据
            IEnumerable<Extraidea> extraideas = base.GetList<Extraidea>(dbKey, predicate, orderField, partialColumns);
            //获取关联数据
            var uuids = extraideas.Select(m => m.UUID);
            // Children for every loaded row come from one IN query per child table, not one query
            // per row.
            var subchains = GetList<ExtraideaSubchain>(dbKey, m => Operator.In(m.Extraideauuid, uuids));
            var pics = GetList<ExtraideaPic>(dbKey, m => Operator.In(m.Extraideauuid, uuids));
            //关联数据写入主数据
            var subchainDict = subchains.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());
            // Grouping by parent UUID lets each main row look up its children directly instead of
            // scanning the whole child list each time.
            var picDict = pics.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());
            foreach (var note in extraideas)
            {
                // A row with no matching children is left untouched, so its SubchainList and
                // PicList keep whatever value they already had.
                if (subchainDict.ContainsKey(note.UUID))
                {
                    note.SubchainList = subchainDict[note.UUID];
                }
                if (picDict.ContainsKey(note.UUID))
                {
                    note.PicList = picDict[note.UUID];
                }
            }

            return extraideas;
        }

        /// <summary>
        /// 批量插入
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<Extraidea> models, bool ifCountStatus = true)
        {
            // The context is opened before the try block, so the finally block can always close
            // it.
            long insertCount; IDbContext db = dbKey.GetDbContext();
            try
            {
                // Picture, sub-link and main inserts share this transaction, so a failure in any
                // of them rolls all of them back.
                db.BeginTransaction();//注意：此处必须启用事务 
                foreach (var extraidea in models)
                {
                    // The parent UUID is assigned before any child is handled, because each child
                    // without a parent key copies this value.
                    extraidea.UUID = string.IsNullOrEmpty(extraidea.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.ExtraideaUUID) : extraidea.UUID;
                    //插入图片
                    var pics = extraidea.PicList;
                    if (pics != null && pics.Any())
                    {
                        foreach (var pic in pics)
                        {
                            pic.Extraideauuid = string.IsNullOrEmpty(pic.Extraideauuid) ? extraidea.UUID : pic.Extraideauuid;
                            // Child keys are new GUIDs from DbTools, while parent keys come from
                            // UUIDGenerator under the ExtraideaUUID type.
                            pic.UUID = string.IsNullOrEmpty(pic.UUID) ? DbTools.NewGuid() : pic.UUID;
                            // Each picture URL is rewritten through GetFormatUrl before it is
                            // stored.
                            pic.PicUrl = RENNOTIA.Common.MyTools.GetFormatUrl(pic.PicUrl);
                        }
                        db.From<ExtraideaPic>().InsertList(pics);
                    }
                    //插入二级链 
                    var subchains = extraidea.SubchainList;
                    if (subchains != null && subchains.Any())
                    {
                        foreach (var subchain in subchains)
                        {
                            subchain.Extraideauuid = string.IsNullOrEmpty(subchain.Extraideauuid) ? extraidea.UUID : subchain.Extraideauuid;
                            subchain.UUID = string.IsNullOrEmpty(subchain.UUID) ? DbTools.NewGuid() : subchain.UUID;
                            subchain.Url = MyTools.GetFormatUrl(subchain.Url);
                        }
                        db.From<ExtraideaSubchain>().InsertList(subchains);
                    }
                }
                // A main row's UUID is already filled in before its children are inserted, so this
                // keeps that value.
                foreach (var model in models)
                {
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.ExtraideaUUID) : model.UUID;
                    // Tag is reduced to two values. Community or AccountCommunity becomes
                    // AccountCommunity, and any other value becomes Normal.
                    model.Tag = model.Tag == OnlineType.AccountCommunity || model.Tag == OnlineType.Community ? OnlineType.AccountCommunity : OnlineType.Normal;
                }
                //插入主表
                insertCount = db.From<Extraidea>().InsertList(models);

                db.Commit();
            }
            catch (Exception ex)
            {
                if (db != null)
                    db.Rollback();

                // OnException handles the error, and the rethrow then passes the original
                // exception on to the caller.
                OnException(ex);
                throw;
            }
            finally
            {
                //关闭数据库
                db.Close();
            }
            #region 更新统计数
            // The counters are refreshed after the context is closed, outside the transaction. A
            // failure here does not undo rows that were already committed.
            if (ifCountStatus)
            {
                // Each group is refreshed once, even when several inserted rows share it.
                var groupUuids = models.Select(m => m.Groupuuid).Distinct().ToList();
                DOther.UpdateLocalStateCount(dbKey, groupUuids);
                DOther.UpdateTagCount(dbKey, groupUuids);
            }
            #endregion
            return insertCount;
        }

        /// <summary>
        /// 根据条件删除对应的数据(请注意如果此处删除可能存在多条 客户端暂时只有增加和修改功能)
        /// </summary>
        public int Delete(DBKey dbKey, System.Linq.Expressions.Expression<Func<Extraidea, bool?>> predicate = null)
        {
            IEnumerable<string> groupUuids = null;
            if (predicate != null)
            {
                // The group UUIDs are read before deleting, because the matching rows no longer
                // exist afterwards.
                groupUuids = GetDistinctGroupUuids(dbKey, predicate);
            }

            int count;

            IDbContext db = dbKey.GetDbContext();
            try
            {
                db.BeginTransaction();
                // The subquery selects parent keys from the main rows that match the predicate.
                var subquery = new SubQuery<Extraidea>()
                    .Where(predicate)
                    .Select(s => s.Extraideauuid);

                // Children are deleted before the main rows because the subquery reads those main
                // rows. Deleting the parents first would leave the subquery empty and the children
                // in place.
                db.From<ExtraideaSubchain>().Where(a => Operator.In(a.Extraideauuid, subquery), true).Delete();
                db.From<ExtraideaPic>().Where(a => Operator.In(a.Extraideauuid, subquery), true).Delete();

                // The filter is applied only when a predicate exists. With a null predicate, the
                // flag is false and no filter is added. The returned count covers main rows only.
                count = db.From<Extraidea>().Where(predicate, predicate != null)
                    .Delete();
                db.Commit();

            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                //关闭数据库
                db.Close();
            }

            // With a null predicate no group UUIDs were gathered, so no counters are refreshed.
            if (predicate != null && groupUuids != null && groupUuids.Count() > 0)
            {
                UpdateLocalStateCount(dbKey, groupUuids);
                UpdateTagCount(dbKey, groupUuids);
            }

            return count;
        }


        /// <summary>
        /// 批量更新主要数据和关联数据
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<Extraidea> extraideas, System.Linq.Expressions.Expression<Func<Extraidea, object>> updateColumns, bool ifCountStatus = true)
        {
            int count;
            IDbContext db = dbKey.GetDbContext();
            try
            {
                db.BeginTransaction();//注意：此处必须启用事务 
                // Children are only updated in place here. New children are not inserted and
                // missing ones are not removed.
                foreach (var extraidea in extraideas)
                {
                    //子链
                    var subchains = extraidea.SubchainList;
                    if (subchains != null && subchains.Any())
                    {
                        db.From<ExtraideaSubchain>().Update(subchains);
                    }

                    //图片
                    IEnumerable<ExtraideaPic> pics = extraidea.PicList;
                    if (pics != null && pics.Any())
                    {
                        db.From<ExtraideaPic>().Update(pics);
                    }
                }

                // updateColumns limits which main-table columns are written. The returned count
                // covers main rows only.
                count = db.From<Extraidea>().Update(extraideas, updateColumns);

                db.Commit();
            }
            catch (Exception ex)
            {
                if (db != null)
                    db.Rollback();

                    OnException(ex);
                throw;
            }
            finally
            {
                //关闭数据库
                db.Close();
            }

            // Group UUIDs are taken from the supplied entities, not re-read from the database.
            var groupUuids = extraideas.Select(m => m.Groupuuid).Distinct();
            if (ifCountStatus && groupUuids.Any())
            {
                UpdateLocalStateCount(dbKey, groupUuids);
                UpdateTagCount(dbKey, groupUuids);
            }

            return count;
        }

        //更新(shadow状态)
        public long UpdateShadowStatus(DBKey dbKey, IEnumerable<Extraidea> extraidea)
        {
            int count = 0;
            IDbContext db = dbKey.GetDbContext();
            try
            {
                db.BeginTransaction();//注意：此处必须启用事务
                foreach (var item in extraidea)
                {
                    #region 更改
                    // Only the two shadow status columns are written, with rows matched by the
                    // entity's Id.
                    string sql = @"
UPDATE [Extraidea] 
SET ShadowPicStatus=@ShadowPicStatus, 
ShadowSubchainStatus=@ShadowSubchainStatus 
WHERE ExtraideaId=@ExtraideaId";
                    var extraideaId = item.Id;
                    var shadowPicStatus = item.ShadowPicStatus;
                    var shadowSubchainStatus = item.ShadowSubchainStatus;
                    // The anonymous object's property names supply the named SQL parameters.
                    // Affected-row counts are added up across all items.
                    count += db.Execute(sql, new
                    {
                        ExtraideaId = extraideaId,
                        ShadowPicStatus = shadowPicStatus,
                        ShadowSubchainStatus = shadowSubchainStatus
                    });
                    #endregion
                }
                db.Commit();
                // The commit happens before returning, and the finally block still closes the
                // context after the return value is fixed.
                return count;
            }
            catch (Exception ex)
            {
                if (db != null)
                    db.Rollback();

                    OnException(ex);
                throw;
            }
            finally
            {
                //关闭数据库
                db.Close();
            }
        }
    }
}
