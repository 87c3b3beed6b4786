/*
 * Reads, inserts, deletes and updates crown records together with their sub-entry rows and their
 * "After" material style groups, which are tied to a crown by its UUID. GetList loads the crowns
 * first and then fetches their children in two batched queries rather than one query per crown.
 * Each write method runs every statement in one transaction on a context from DBKeyHelper, rolls
 * back and rethrows on any exception, and always closes the context. After a successful commit and
 * close, the write methods can call the base-class UpdateLocalStateCount and UpdateTagCount for
 * the affected group UUIDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    ///  冠顶
    /// </summary>
    public class CrownListRepository : MaterialBaseRepository, ICrownListRepository
    {
        /// <summary>
        /// Logging goes to the base repository, which also supplies the generic GetList,
        /// OnException and the two count-refresh helpers used below.
        /// </summary>
        public CrownListRepository(ILogService log)
            : base(log)
        {
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <param name="orderField"></param>
        /// <param name="partialColumns"></param>
        /// <returns></returns>
        public IEnumerable<CrownList> GetList(DBKey dbKey,
            Expression<Func<CrownList, bool?>> predicate = null, Expression<Func<CrownList, object>> orderField = null,
            Expression<Func<CrownList, object>> partialColumns = null)
        {
            // The crowns are loaded first because their UUIDs are the keys used to select both
            // child collections.
            var data = GetList<CrownList>(dbKey, predicate, orderField, partialColumns);
            var uuids = data.Select(m => m.UUID);
            //分录
            var listSubChian =
                GetList<CrownListSubchain>(dbKey, m => Operator.In(m.Extraideauuid, uuids));
            //材料款式组成
            Dictionary<string, List<CrownListSubchain>> dicSubChain =
                   listSubChian.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());
            // Only style groups whose MaterialType is After are loaded, so groups of any other
            // type never show up on a crown.
            var listMaterialStyleGrp = GetList<MaterialStyleGrp>(dbKey, m => Operator.In(m.MaterialUUID, uuids) && m.MaterialType == MaterialType.After);
            // Grouping by parent key means each crown looks up its children in the dictionary
            // instead of scanning the whole child list.
            Dictionary<string, List<MaterialStyleGrp>> dicMaterialStyleGrp =
                   listMaterialStyleGrp.GroupBy(m => m.MaterialUUID).ToDictionary(m => m.Key, m => m.ToList());

            // A crown with no matching children keeps whatever SubchainList and
            // MaterialStyleGrpList it already had; they are not reset to empty lists.
            foreach (var model in data)
            {
                if (dicSubChain.ContainsKey(model.UUID))
                {
                    model.SubchainList = dicSubChain[model.UUID];
                }

                if (dicMaterialStyleGrp.ContainsKey(model.UUID))
                {
                    model.MaterialStyleGrpList = dicMaterialStyleGrp[model.UUID];
                }
            }
            return data;
        }

        /// <summary>
        /// 插入列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="models"></param>
        /// <param name="ifCountStatus"></param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey, IEnumerable<CrownList> models, bool ifCountStatus = true)
        {
            int result;
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                foreach (var model in models)
                {
                    // An empty UUID gets a new key from UUIDGenerator of the 金属冠顶 kind. A UUID the
                    // caller supplied is kept unchanged.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.金属冠顶) : (model.UUID);
                    var subchains = model.SubchainList;
                    // SubchainList is iterated without a null check, so each model passed in needs
                    // a list here, even if it is empty.
                    foreach (var chain in subchains)
                    {
                        // A sub-entry with no parent key takes the parent's UUID.
                        chain.Extraideauuid = (string.IsNullOrEmpty(chain.Extraideauuid)) ? model.UUID : (chain.Extraideauuid);
                        // Sub-entries get a plain GUID from DbTools, not a key from UUIDGenerator.
                        chain.UUID = string.IsNullOrEmpty(chain.UUID) ? DbTools.NewGuid() : chain.UUID;
                        // URLs are normalised by MyTools.GetFormatUrl before they are stored.
                        chain.Url = MyTools.GetFormatUrl(chain.Url);
                    }
                    // Sub-entries are written crown by crown inside the shared transaction. If a
                    // later crown fails, these rows are rolled back too.
                    dbContext.From<CrownListSubchain>().InsertList(subchains);

                    //是否有材料款式组成
                    if (model.MaterialStyleGrpList != null && model.MaterialStyleGrpList.Any())
                    {
                        List<MaterialStyleGrp> lstMaterialStyleGrp = new List<MaterialStyleGrp>();
                        foreach (var grp in model.MaterialStyleGrpList)
                        {
                            // MaterialUUID is always overwritten with the crown's UUID, even if
                            // the caller set a different value.
                            grp.MaterialUUID = model.UUID;
                            grp.UUID = string.IsNullOrEmpty(grp.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.后期材料款式组成) : grp.UUID;
                            //材料组成实时状态改为线下
                            grp.Tag = (grp.Tag == OnlineType.线上线下 || grp.Tag == OnlineType.线上修改) ? OnlineType.线上线下 : OnlineType.本地线下;
                            lstMaterialStyleGrp.Add(grp);
                        }
                        dbContext.From<MaterialStyleGrp>().InsertList(lstMaterialStyleGrp);
                    }
                    
                }

                // Keys are filled in before the sub-entries and style groups are written, so the
                // children carry the parent's UUID.
                foreach (var model in models)
                {
                    // Every crown already has a UUID from the first loop, so this assignment
                    // leaves the key unchanged.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.金属冠顶) : (model.UUID);
                    //实时状态改为线下
                    model.Tag = (model.Tag == OnlineType.线上线下 || model.Tag == OnlineType.线上修改) ? OnlineType.线上线下 : OnlineType.本地线下;

                }
                
                // The crown rows are written last, after all their children. The count returned
                // here becomes the method's long result.
                result = dbContext.From<CrownList>().InsertList(models);

                dbContext.Commit();
            }
            catch (Exception e)
            {
                // Rollback undoes the child rows as well as the crowns, and the exception is
                // rethrown after OnException, so a failed insert never returns a count.
                if (dbContext != null) dbContext.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                dbContext.Close();
            }


            // The count refresh runs only after a successful commit. The group UUIDs are passed as
            // they are, without Distinct.
            if (ifCountStatus)
            {
                var groupUuids = models.Select(m => m.Groupuuid);
                UpdateLocalStateCount(dbKey, groupUuids);
                UpdateTagCount(dbKey, groupUuids);
            }
            return result;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public int Delete(DBKey dbKey, Expression<Func<CrownList, bool?>> predicate = null)
        {

            IEnumerable<string> groupUuids = null;
            if (predicate != null)
            {
                // The affected groups are read before the delete, because once the rows are gone
                // their Groupuuid values can no longer be found.
                groupUuids = GetDistinctGroupUuids(dbKey, predicate);
            }
            int result;
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                // The sub-entry delete selects parents with the same predicate before they are
                // removed, and both deletes run in one transaction.
                var subquery = new SubQuery<CrownList>().Where(predicate)
                    .Select(s => s.UUID);
                // The sub-entry delete runs before the crown delete, so the subquery can still
                // find the parent UUIDs it needs.
                dbContext.From<CrownListSubchain>().Where(m => Operator.In(m.Extraideauuid, subquery), true).Delete();
                result = dbContext.From<CrownList>().Where(predicate, predicate != null).Delete();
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
            // With no predicate, groupUuids stays null, so no counts are refreshed. Counts are
            // also skipped when the predicate matched no groups.
            if (predicate != null && groupUuids != null && groupUuids.Count() > 0)
            {
                UpdateLocalStateCount(dbKey, groupUuids);
                UpdateTagCount(dbKey, groupUuids);
            }

            return result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entities"></param>
        /// <param name="updateColumns"></param>
        /// <param name="ifCountStatus"></param>
        /// <returns></returns>
        public int UpdateList(DBKey dbKey, IEnumerable<CrownList> entities,
            Expression<Func<CrownList, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int result;
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                foreach (var model in entities)
                {
                    //主表子表是否有值，不为空 进行更新，否则不进行更新作处理
                    //（有些时候编辑时同一主体是分开的，没有同时弹出编辑界面，有的只要编辑主表没有子表数据）
                    //所以要控制不然会产生脏数据
                    var subchains = model.SubchainList;
                    // Sub-entries are only updated, never inserted or deleted. A new sub-entry in
                    // the list, or one removed from it, is not added or dropped here.
                    if ((subchains != null && subchains.Any()))
                    {
                        //子表
                        dbContext.From<CrownListSubchain>().Update(subchains);
                     }
                }

                // The crowns are updated once, as a batch. When updateColumns is null, the column
                // choice is left to the framework's Update.
                result = dbContext.From<CrownList>().Update(entities, updateColumns);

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

            // Unlike InsertList, the group UUIDs are de-duplicated before the counts are
            // refreshed. An empty entity list refreshes nothing.
            IEnumerable<string> groupUuids = entities.Select(m => m.Groupuuid).Distinct();

            if (ifCountStatus && groupUuids.Any())
            {
                UpdateLocalStateCount(dbKey, groupUuids);
                UpdateTagCount(dbKey, groupUuids);
            }
            return result;
        }
    }
}
