/*
 * Keeps the InputStyleBind table and the counters that depend on it in step. Each insert, update
 * or delete of bind rows is followed by UpdateTagCountV2 on the affected group uuids, called with
 * the same database context, so the recount falls inside the write's transaction wherever one is
 * opened. Separately, it computes per-style plan and group counts from the bind rows, which
 * UpdateNeedUpdateInputListByStyleuuids can then write back to InputStyle. Each method opens its
 * own context from the DBKey and closes it in finally.
 */
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Melrorix.Framework.Database;
using RENNOTIA.Model.MelrorixEnum;
namespace RENNOTIA.DalSqlite.Implements
{
    public class InputStyleBindRepository : BaseRepository, IInputStyleBindRepository
    {
        public InputStyleBindRepository(ILogService log)
            : base(log)
        {

        }

        /// <summary>
        /// 重写批量新增
        /// </summary>
        /// <returns></returns>
        public new long InsertList(DBKey dbKey, IEnumerable<InputStyleBind> list, bool ifCountStatus = true)
        {
            int count;
            var db = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // The transaction opens before uuids are assigned, so the bind insert and the tag
                // recount commit or roll back together.
                db.BeginTransaction();
                foreach (var item in list)
                {
                    // Rows that already carry a Binduuid keep it; only empty ones get a newly
                    // generated InputStyleBind uuid, before the insert so every stored row has a
                    // key.
                    item.Binduuid = string.IsNullOrEmpty(item.Binduuid) ? UUIDGenerator.NewUUID(dbKey, UUIDGeneratorType.InputStyleBind) : item.Binduuid;
                }
                count = db.From<InputStyleBind>().InsertList(list, true);
                //data层维护tagcount
                if (ifCountStatus)
                {
                    // Every item's Groupuuid is passed, duplicates included, whereas UpdateList
                    // applies Distinct first; the recount uses the same db, so it is rolled back
                    // with the insert on failure.
                    var groupids = list.Select(m => m.Groupuuid);
                    UpdateTagCountV2(db, groupids);
                }
                db.Commit();
            }
            catch (Exception e)
            {
                // After rollback the exception is logged through OnException and rethrown, so the
                // caller sees the original exception and count is never returned.
                if (db != null) db.Rollback();
                OnException(e);
                throw;
            }
            finally
            {
                db.Close();
            }
            return count;
        }

        /// <summary>
        /// 重写删除
        /// </summary>
        /// <returns></returns>
        public new int Delete(DBKey dbKey, System.Linq.Expressions.Expression<Func<InputStyleBind, bool?>> predicate = null)
        {
            var db = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // Group uuids are read before the delete, because afterwards the matching rows no
                // longer exist to show which groups lost bindings; Where(predicate, predicate !=
                // null) applies the filter only when one is given.
                var groupuuids = db.From<InputStyleBind>().Where(predicate, predicate != null).Distinct(true).Select(m => m.Groupuuid, true);
                var count = db.From<InputStyleBind>().Where(predicate, predicate != null).Delete(true);
                // With a null predicate every bind row is deleted but no recount runs; this method
                // opens no transaction, so the delete and the recount are not committed as one
                // unit.
                if (predicate != null && groupuuids != null && groupuuids.Any())
                {
                    UpdateTagCountV2(db, groupuuids);
                }
                return count;
            }
            catch (Exception e)
            {
                OnException(e);
                throw;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// 根据样式uuid获取要改动的包含该推广样式以及所属单元以及所属计划的样式下拉框
        /// </summary>
        /// <param name="styleuuids">样式列表uuids</param>
        /// <returns></returns>
        public IEnumerable<InputStyle> GetNeedUpdateInputListByStyleuuids(DBKey dbKey, List<string> styleUuids)
        {
            if (styleUuids == null || styleUuids.Count() == 0)
            {
                return new List<InputStyle>();
            }
            StringBuilder sb = new StringBuilder();
            IEnumerable<string> removeList = new List<string>();
            var result = new List<InputStyle>();
            // Counts distinct plans and distinct groups per style over bind rows whose Tag is not
            // 3, and HAVING keeps only the requested styles.
            sb = new StringBuilder("SELECT [Styleuuid] AS [UUID], COUNT(DISTINCT[Planuuid]) AS [PlanCount], COUNT(DISTINCT[Groupuuid]) AS [GroupCount] FROM [InputStyleBind]");
            sb.Append(" WHERE [Tag] != 3");
            sb.Append(" GROUP  BY [Styleuuid]");
            sb.Append(" HAVING [Styleuuid] IN ('");
            // Each uuid has its single quotes doubled and a null turned into an empty string, so
            // it stays one SQL string literal; for [A, B] this yields IN ('A','B').
            sb.Append(string.Join("','", styleUuids.Select(m => (m ?? string.Empty).Replace("'", "''")).ToArray()));
            sb.Append("')");


            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                var sql = sb.ToString();
                result = dbContext.Query<InputStyle>(sql).ToList();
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
            //获取已经删除的在高级样式中正常显示的样式uuid
            removeList = result.Select(m => m.UUID);
            //做处理移除正常的uuid，剩余的uuid就是高级样式中已经删除的样式uuid
            styleUuids.RemoveAll(m => removeList.Contains(m));
            //设置返回结果
            foreach (string item in styleUuids)
            {
                // Uuids still in styleUuids had no counted bind rows and get zero counts. Trace:
                // request [A, B], and the query returns A with PlanCount 2 and GroupCount 3; A is
                // removed from the caller's list, B remains, and the result is [A(2,3), B(0,0)].
                // The caller's list is changed in place.
                InputStyle inputstyle = new InputStyle();
                inputstyle.UUID = item;
                inputstyle.PlanCount = 0;
                inputstyle.GroupCount = 0;
                result.Add(inputstyle);
            }
            return result;
        }

        /// <summary>
        /// 获取关联的一些检测失败的列表
        /// </summary>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Returns a new empty list for any input; no query runs here.
            return new List<MCheckFailedModel>();
        }

        /// <summary>
        /// 根据样式uuid更新样式计划数以及样式组数
        /// </summary>
        /// <param name="inputStyles"></param>
        public void UpdateNeedUpdateInputListByStyleuuids(DBKey dbKey, IEnumerable<InputStyle> inputStyles)
        {
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                // The column selector names only UUID, PlanCount and GroupCount, which matches the
                // InputStyle items built by GetNeedUpdateInputListByStyleuuids.
                dbContext.From<InputStyle>().Update(inputStyles, m => new { m.UUID, m.PlanCount, m.GroupCount }, true);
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
        }

        /// <summary>
        /// 重写全更新
        /// </summary>
        /// <returns></returns>
        public new int UpdateList(DBKey dbKey, IEnumerable<InputStyleBind> entities, Expression<Func<InputStyleBind, object>> updateColumns = null, bool ifCountStatus = true)
        {
            int count;
            var dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                count = dbContext.From<InputStyleBind>().Update(entities, updateColumns, true);
                // Group uuids are made distinct before the recount; an empty entity list makes
                // Any() false, so no recount runs.
                var groupids = entities.Select(m => m.Groupuuid).Distinct();
                if (ifCountStatus && groupids.Any())
                {
                    UpdateTagCountV2(dbContext, groupuuids: groupids);
                }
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
            return count;
        }


    }
}
