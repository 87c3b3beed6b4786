/*
 * Stores extra shadow creatives with their picture and sub-link child rows, which point to a
 * parent by matching Extraideauuid. InsertList assigns UUIDs and writes the children, then the
 * parents, inside one transaction. Delete removes the children through a sub-query on the parent
 * table before removing the parents. DeleteById runs Delete on that method's own context, then
 * clears the picture and sub-link status columns on the Extraidea rows with the same ids. Each
 * method opens its context from the DBKey and closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.Framework.Database;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;

namespace RENNOTIA.DalSqlite.Implements
{
    public class ExtraShadowIdeaRepository: MaterialBaseRepository, IExtraShadowIdeaRepository
    {
        public ExtraShadowIdeaRepository(ILogService log)
            : base(log)
        { }

      public  int DeleteById(DBKey dbKey, IEnumerable<long> exShadowIdeaIds)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // Delete opens and commits its own context, so the status reset below runs
                // afterwards on this separate context and is not part of that transaction. The
                // returned count is the number of parent rows Delete removed.
                int count = Delete(dbKey, m => m.ExtraideaId.In(exShadowIdeaIds));
                
                //关联删除 mark
                var sb = new StringBuilder();
                // One update per id is appended to a single batch; for ids 5 and 7 the text holds
                // two statements, each ending in a semicolon, and one Execute runs both. The ids
                // are longs and are written straight into the SQL text.
                foreach (var exShadowIdeaId in exShadowIdeaIds)
                {
                    sb.Append("update Extraidea set ShadowPicStatus=NULL");
                    sb.Append(", ShadowSubchainStatus=NULL ");
                    sb.Append(" where ExtraideaId=");
                    sb.Append(exShadowIdeaId);
                    sb.Append(";");
                }
                dbContext.Execute(sb.ToString());
                return count; 
            }
            catch (Exception ex) { OnException(ex); throw; }
            finally { dbContext.Close(); }
        }



        public long InsertList(DBKey dbKey, IEnumerable<ExtraShadowIdea> models)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // Every child and parent insert shares this transaction, so a failure rolls back
                // all rows written by this call.
                dbContext.BeginTransaction();

                //关联insert 扩展创意图片 扩展创意子链
                foreach (var model in models)
                {
                    // The UUID is set before the children are handled, because each child without
                    // a parent uuid copies it.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.ExtraShadowIdea) : model.UUID;
                    var picList = model.PicList;
                    foreach (var pic in picList)
                    {
                        // A picture or sub-link without a parent uuid gets the creative's UUID,
                        // and rows that already carry one keep it.
                        pic.Extraideauuid = string.IsNullOrEmpty(pic.Extraideauuid) ? model.UUID : pic.Extraideauuid;
                        pic.UUID = string.IsNullOrEmpty(pic.UUID) ? DbTools.NewGuid() : pic.UUID;
                    }

                    // All pictures of one creative go in with one InsertList call, before any
                    // creative row is inserted at the end.
                    dbContext.From<ExtraShadowIdeaPic>().InsertList(picList);

                    var SubchainList = model.SubchainList;
                    foreach (var item in SubchainList)
                    {
                        item.Extraideauuid = string.IsNullOrEmpty(item.Extraideauuid) ? model.UUID : item.Extraideauuid;
                        item.UUID = string.IsNullOrEmpty(item.UUID) ? DbTools.NewGuid() : item.UUID;
                    }
                    dbContext.From<ExtraShadowIdeaSubchain>().InsertList(SubchainList);
                }

                //填充非空UUID，并进行tag处理
                foreach (var model in models)
                {
                    // The creative's own UUID is filled only when empty; it was already set before
                    // the child rows were written, so the children's Extraideauuid matches it.
                    model.UUID = string.IsNullOrEmpty(model.UUID) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.ExtraShadowIdea) : model.UUID;
                    // A tag of Insert or ServerError_Insert becomes Insert, and every other tag
                    // becomes None.
                    model.Tag = model.Tag == OnlineType.Insert || model.Tag == OnlineType.ServerError_Insert ? OnlineType.Insert : OnlineType.None;
                }

                // The returned count covers parent rows only; the child rows inserted above are
                // not counted.
                var count = dbContext.From<ExtraShadowIdea>().InsertList(models);
                dbContext.Commit();

                return count;
            }
            catch (Exception ex)
            { if (dbContext != null) dbContext.Rollback(); OnException(ex); throw; }
            finally
            { dbContext.Close(); }
        }



        public int Delete(DBKey dbKey, System.Linq.Expressions.Expression<Func<ExtraShadowIdea, bool?>> predicate = null)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                // The sub-query selects uuids from the parent table before the parent rows are
                // deleted below.
                var subquery = new SubQuery<ExtraShadowIdea>().Where(predicate)
                        .Select(s => s.Extraideauuid);

                // Children are deleted first, because once the parents are gone the sub-query
                // would find no rows and the children would stay behind.
                dbContext.From<ExtraShadowIdeaSubchain>().Where(a => a.Extraideauuid.In(subquery)).Delete();
                dbContext.From<ExtraShadowIdeaPic>().Where(a => a.Extraideauuid.In(subquery)).Delete();

                // With a null predicate the where is skipped and every parent row is deleted.
                var count = dbContext.From<ExtraShadowIdea>().Where(predicate, predicate != null).Delete();
                dbContext.Commit();
                return count;
            }
            catch (Exception ex) { OnException(ex); throw; }
            finally { dbContext.Close(); }
        }




    }
}
