/*
 * Loads, inserts, updates and deletes CrownCommonKey rows together with the subchain, picture and
 * style-group rows linked to them by keyword UUID. Reads fetch the keywords first, then run one
 * query per child table and attach the children in memory by UUID. Each write takes a context from
 * DBKeyHelper, runs inside one transaction and closes the context in finally. After the commit,
 * writes may call UpdateLocalStateCount and UpdateTagCount on the affected group UUIDs, so counts
 * are refreshed only once the rows are stored.
 */
using Melrorix.Framework;
using RENNOTIA.Model.Entity;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Implements
{
    public class CrownCommonKeyRepository : MaterialBaseRepository, ICrownCommonKeyRepository
    {
        public CrownCommonKeyRepository(ILogService log)
            : base(log)
        {
        }
        /// <summary>
        /// Returns keywords matching the predicate, with SubchainList, PicList and
        /// MaterialStyleGrpList filled where child rows exist; children are found by keyword UUID,
        /// not by the predicate.
        /// </summary>
        public IEnumerable<CrownCommonKey> GetList(DBKey dbKey, Expression<Func<CrownCommonKey, bool?>> predicate = null, Expression<Func<CrownCommonKey, object>> orderField = null, Expression<Func<CrownCommonKey, object>> partialColumns = null)
        {
            var list = this.GetList<CrownCommonKey>(dbKey, predicate, orderField, partialColumns);

            // 通过醒目词Uuid获取 大家都在搜、强匹配原因
            var keyUuids = list.Select(m => m.UUID);
            var subchainList = this.GetList<CrownCommonKeySubchain>(dbKey, m => Melrorix.Framework.Database.Operator.In(m.Extraideauuid, keyUuids));
            var picsList = this.GetList<CrownCommonKeyPic>(dbKey, m => Melrorix.Framework.Database.Operator.In(m.Extraideauuid, keyUuids));
            // Grouping by parent UUID gives one list per keyword, so attaching is a dictionary
            // lookup per keyword; for example, pictures with parents A, A, B give {A:[p1,p2],
            // B:[p3]}.
            Dictionary<string, List<CrownCommonKeySubchain>> subchainDict = subchainList.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());
            Dictionary<string, List<CrownCommonKeyPic>> picDict = picsList.GroupBy(m => m.Extraideauuid).ToDictionary(m => m.Key, m => m.ToList());

            // 查询附加素材的分组信息
            var styleGrpList = this.GetList<MaterialStyleGrp>(dbKey, m => Melrorix.Framework.Database.Operator.In(m.MaterialUUID, keyUuids) && (int)m.MaterialType == (int)MelrorixEnum.MaterialType.附加素材Friend);
            var styleGrpDict = styleGrpList.GroupBy(m => m.MaterialUUID).ToDictionary(m => m.Key, m => m.ToList());

            foreach (var item in list)
            {
                // A keyword with no child rows keeps whatever the base GetList left in these
                // properties; no empty list is set here.
                if (subchainDict.ContainsKey(item.UUID))
                    item.SubchainList = subchainDict[item.UUID];
                if (picDict.ContainsKey(item.UUID))
                    item.PicList = picDict[item.UUID];
                if (styleGrpDict.ContainsKey(item.UUID))
                    item.MaterialStyleGrpList = styleGrpDict[item.UUID];
            }

            return list;
        }

        /// <summary>
        /// Returns the number of keyword rows inserted; child rows are not counted. PicList and
        /// SubchainList are enumerated without a null check, so each item needs both lists.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models, bool ifCountStatus = true)
        {
            int count;
            var wrapper = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                wrapper.BeginTransaction();

                foreach (var item in models)
                {
                    // The keyword UUID is set before the children are touched because they copy it
                    // as their parent link; an existing UUID is kept.
                    item.UUID = string.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, MelrorixEnum.UUIDGeneratorType.HighlightTopic) : item.UUID;
                    var picList = item.PicList;
                    foreach (var pic in picList)
                    {
                        // Each child with no parent link is linked to its keyword's UUID.
                        pic.Extraideauuid = String.IsNullOrEmpty(pic.Extraideauuid) ?
                                        item.UUID : pic.Extraideauuid;
                        // Pictures and subchains get plain GUIDs from DbTools, while keywords and
                        // style groups get UUIDs from UUIDGenerator keyed by dbKey and a generator
                        // type.
                        pic.UUID = String.IsNullOrEmpty(pic.UUID) ? DbTools.NewGuid() : pic.UUID;
                    }
                    wrapper.From<CrownCommonKeyPic>().InsertList(picList);

                    var subchainList = item.SubchainList;
                    foreach (var sub in subchainList)
                    {
                        sub.Extraideauuid = String.IsNullOrEmpty(sub.Extraideauuid) ?
                                        item.UUID : sub.Extraideauuid;
                        sub.UUID = String.IsNullOrEmpty(sub.UUID) ? DbTools.NewGuid() : sub.UUID;
                        // Subchain URLs pass through MyTools.GetFormatUrl before they are stored.
                        sub.Url = MyTools.GetFormatUrl(sub.Url);
                    }
                    wrapper.From<CrownCommonKeySubchain>().InsertList(subchainList);

                    if (item.MaterialStyleGrpList != null && item.MaterialStyleGrpList.Any())
                    {
                        var grpList = new List<MaterialStyleGrp>();
                        foreach (var grp in item.MaterialStyleGrpList)
                        {
                            // Unlike pictures and subchains, a style group's MaterialUUID is
                            // always overwritten with the keyword UUID.
                            grp.MaterialUUID = item.UUID;
                            grp.UUID = string.IsNullOrEmpty(grp.UUID) ? UUIDGenerator.NewUUID(dbKey, MelrorixEnum.UUIDGeneratorType.MaterialStyleGrp) : grp.UUID;
                            // Either of the two OnlineType values tested is stored as the first of
                            // them, and any other value becomes 未上线.
                            grp.Tag = (grp.Tag == MelrorixEnum.OnlineType.添加到搜狗云 || grp.Tag == MelrorixEnum.OnlineType.www站点审核通过) ? MelrorixEnum.OnlineType.添加到搜狗云 : MelrorixEnum.OnlineType.未上线;
                            grpList.Add(grp);
                        }
                        wrapper.From<MaterialStyleGrp>().InsertList(grpList);
                    }
                }

                // Keyword UUIDs are filled before the child loop; here tags are normalised.
                foreach (var item in models)
                {
                    // The first loop already gave every keyword a UUID, so this check fills
                    // nothing unless that loop was skipped.
                    item.UUID = string.IsNullOrEmpty(item.UUID) ? UUIDGenerator.NewUUID(dbKey, MelrorixEnum.UUIDGeneratorType.HighlightTopic) : item.UUID;
                    item.Tag = (item.Tag == MelrorixEnum.OnlineType.添加到搜狗云 || item.Tag == MelrorixEnum.OnlineType.www站点审核通过) ? MelrorixEnum.OnlineType.添加到搜狗云 : MelrorixEnum.OnlineType.未上线;
                }
                // Keyword rows are inserted last, after their children, in the same transaction,
                // and this count is the one returned.
                count = wrapper.From<CrownCommonKey>().InsertList(models);
                wrapper.Commit();
            }
            catch (Exception ex)
            {
                // On failure the whole transaction is rolled back, OnException is called and the
                // same exception is rethrown.
                wrapper?.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                wrapper.Close();
            }

            if (ifCountStatus)
            {
                // Counts are refreshed after the connection has closed, once for each keyword's
                // Groupuuid, with repeats included.
                var newGroupUuids = models.Select(m => m.Groupuuid);
                this.UpdateLocalStateCount(dbKey, newGroupUuids);
                this.UpdateTagCount(dbKey, newGroupUuids);
            }
            return count;
        }


        /// <summary>
        /// Deletes the matching keywords along with their subchain and picture rows, and returns
        /// the number of keyword rows deleted.
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<CrownCommonKey, bool?>> predicate = null)
        {
            IEnumerable<string> updateGrouUuids = null;
            // Group UUIDs are read before the delete because the groups can't be found once the
            // rows are gone.
            if (predicate != null)
                updateGrouUuids = this.GetDistinctGroupUuids(dbKey, predicate);
            int count;
            var wrapper = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                wrapper.BeginTransaction();
                // The subquery reselects matching keyword UUIDs before those keyword rows are
                // removed, and the three deletes run in one transaction.
                var subquery = new Melrorix.Framework.Database.SubQuery<CrownCommonKey>().Where(predicate).Select(s => s.UUID);
                wrapper.From<CrownCommonKeySubchain>().Where(a => Melrorix.Framework.Database.Operator.In(a.Extraideauuid, subquery)).Delete();
                wrapper.From<CrownCommonKeyPic>().Where(a => Melrorix.Framework.Database.Operator.In(a.Extraideauuid, subquery)).Delete();

                // The second argument applies the filter only when a predicate is given.
                count = wrapper.From<CrownCommonKey>().Where(predicate, predicate != null).Delete();
                wrapper.Commit();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                wrapper.Close();
            }

            // Counts are refreshed only when a predicate was given and at least one group was
            // found.
            if (predicate != null && updateGrouUuids != null && updateGrouUuids.Count() > 0)
            {
                this.UpdateLocalStateCount(dbKey, updateGrouUuids);
                this.UpdateTagCount(dbKey, updateGrouUuids);
            }

            return count;
        }



        /// <summary>
        /// Returns the number of keyword rows updated. updateColumns limits only the keyword
        /// update; child rows are updated whole, and style groups are not written.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities, Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int count;
            var wrapper = Data.DBKeyHelper.GetDbContext(dbKey);
            IEnumerable<string> updateGroupUuids;
            try
            {
                wrapper.BeginTransaction();

                foreach (var item in entities)
                {
                    var subchainList = item.SubchainList;
                    // Null or empty child lists are skipped, so a keyword can be updated on its
                    // own.
                    if (subchainList != null && subchainList.Any())
                        wrapper.From<CrownCommonKeySubchain>().Update(subchainList);

                    var picList = item.PicList;
                    if (picList != null && picList.Any())
                        wrapper.From<CrownCommonKeyPic>().Update(picList);
                }
                count = wrapper.From<CrownCommonKey>().Update(entities, updateColumns);
                wrapper.Commit();
            }
            catch (Exception ex)
            {
                wrapper?.Rollback();
                OnException(ex);
                throw;
            }
            finally
            {
                wrapper.Close();
            }

            // Distinct means each group is refreshed once; for example, keywords in groups G1, G1,
            // G2 refresh only G1 and G2.
            updateGroupUuids = entities.Select(m => m.Groupuuid).Distinct();
            if (ifCountStatus && updateGroupUuids.Any())
            {
                this.UpdateLocalStateCount(dbKey, updateGroupUuids);
                this.UpdateTagCount(dbKey, updateGroupUuids);
            }

            return count;
        }
    }
}
