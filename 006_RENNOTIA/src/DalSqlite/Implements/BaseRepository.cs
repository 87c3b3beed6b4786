/*
 * Provides generic SQLite data access keyed by a DBKey: inserts, queries, counts, updates and
 * deletes for entity types, plus raw SQL helpers and routines that keep per-group ids and counters
 * in step across related tables. Most methods obtain a fresh context from
 * DBKeyHelper.GetDbContext, build one framework query from conditional Where/OrderBy/Skip calls,
 * and close the context in a finally block. Failures go through OnException, which logs via the
 * injected ILogService, and are then rethrown; methods that begin a transaction on the context
 * roll it back first. The insert methods share BuildPrimaryKey so entities get a UUID before they
 * are written. UpdateTagCountV2 differs: it runs on a context the caller supplies and neither
 * commits nor closes it.
 */
using Dapper;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.Framework.Database.Columns;
using Melrorix.Framework.Database.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using Plan = RENNOTIA.Model.Entity.PlanEntity;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// Only the Log field and OnException are protected, so a derived repository can reuse the same
    /// logger and error hook for its own queries.
    /// </summary>
    public class BaseRepository : IBaseRepository
    {
        /// <summary>
        /// Assigned once by the constructor and used by OnException, ExecuteScalarCustom and
        /// ExecuteNonQuery; nothing here checks it for null.
        /// </summary>
        protected ILogService Log;

        public BaseRepository(ILogService log)
        {
            Log = log;
        }

        /// <summary>
        /// 插入单个实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="entity">实体</param>
        /// <returns>插入成功行数，如果失败则返回-1</returns>
        public int Insert<TEntity>(DBKey dbKey, TEntity entity)
            where TEntity : class, IEntity
        {
            // The context is acquired outside the try, so a failure inside GetDbContext is neither
            // logged by OnException nor followed by Close.
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // Wrapping the single entity in a one-item list lets it share BuildPrimaryKey with
                // InsertList; the caller's own object is changed, so after the call it holds the
                // generated UUID.
                BuildPrimaryKey(new List<TEntity> { entity });

                return context.From<TEntity>().Insert(entity);
            }
            catch (Exception ex)
            {
                OnException(ex);
                // A bare throw keeps the original stack trace after OnException has logged it.
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so each call's context is closed before the
                // method returns.
                context.Close();
            }
        }

        /// <summary>
        /// 插入一批实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="list">实体列表</param>
        /// <returns>成功插入行数，如果失败则返回-1</returns>
        public long InsertList<TEntity>(DBKey dbKey, IEnumerable<TEntity> list)
            where TEntity : class, IEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // The transaction covers both key generation and the insert, so a failure part way
                // through the batch is rolled back as a whole instead of leaving some rows
                // written.
                context.BeginTransaction();

                BuildPrimaryKey(list);

                var result = context.From<TEntity>().Insert(list);

                // Commit comes before returning, so the row count is only handed back once the
                // batch is durable.
                context.Commit();

                return result;
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    // Rollback comes before OnException so the partial batch is undone before the
                    // error is logged and rethrown.
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 根据条件查询单个实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="predicate">过滤条件</param>
        /// <returns>单个实体</returns>
        public TEntity GetSingle<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // The second argument of Where switches the clause on or off; with a null
                // predicate no filter is added and Single runs over the whole table.
                var model = context.From<TEntity>()
                                   .Where(predicate, predicate != null)
                                   .Single();

                return model;
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 根据查询条件查询列表
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="predicate">过滤条件</param>
        /// <param name="orderField">排序条件</param>
        /// <param name="partialColumns">选择列</param>
        /// <returns>实体列表</returns>
        public IEnumerable<TEntity> GetList<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null, Expression<Func<TEntity, object>> orderField = null, Expression<Func<TEntity, object>> partialColumns = null)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);


            try
            {
                // Without partialColumns every mapped column is selected; with them only the
                // listed columns are read.
                if (partialColumns == null)
                {
                    return context.From<TEntity>()
                                  .Where(predicate, predicate != null)
                                  .OrderBy(orderField, orderField != null)
                                  .Select();
                }
                else
                {
                    // Turns a projection expression into the column list that Select expects, so
                    // rows are mapped with just those columns filled in.
                    var columns = ExpressionUtil.BuildSelectColumns(partialColumns);

                    return context.From<TEntity>()
                                  .Where(predicate, predicate != null)
                                  .OrderBy(orderField, orderField != null)
                                  .Select(columns);
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 根据查询条件查询列表
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="inUUIDs">查询in字段</param>
        /// <param name="orderSql">排序条件</param>
        /// <param name="startIndex">跳过行数</param>
        /// <param name="pageSize">获取数量</param>
        /// <param name="partialColumns">选择列</param>
        /// <returns>实体列表</returns>
        public IEnumerable<TEntity> GetList<TEntity>(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null)
            where TEntity : class, IEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                if (partialColumns == null)
                {
                    // Filters are added only when supplied: the UUID IN clause when inUUIDs is
                    // non-null, the raw whereSql and orderSql fragments when non-empty, and paging
                    // when pageSize is positive. For example startIndex 20 and pageSize 10 gives
                    // at most the 10 rows after the first 20 in orderSql order; pageSize 0 returns
                    // every matching row and startIndex is ignored.
                    return context.From<TEntity>().Where(m => m.UUID.In(inUUIDs), inUUIDs != null)
                                  .Where(whereSql, !string.IsNullOrEmpty(whereSql))
                                  .OrderBy(orderSql, !string.IsNullOrEmpty(orderSql))
                                  .Skip(startIndex, pageSize, pageSize > 0)
                                  .Select();
                }
                else
                {
                    // This overload takes column names as strings, so the entity type is passed to
                    // map them to select columns.
                    string columns = ExpressionUtil.BuildSelectColumns(typeof(TEntity), partialColumns);
                    return context.From<TEntity>()
                                   .Where(m => m.UUID.In(inUUIDs), inUUIDs != null)
                                   .Where(whereSql, !string.IsNullOrEmpty(whereSql))
                                   .OrderBy(orderSql, !string.IsNullOrEmpty(orderSql))
                                   .Skip(startIndex, pageSize, pageSize > 0)
                                   .Select(columns);
                }
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 根据查询条件查询列表
        /// </summary>
        /// <param name="batchCount"></param>
        /// <param name="batchEntityCallback">分批回掉数据</param>
        /// <param name="query"></param>
        /// <returns></returns>
        public IEnumerable<TEntity> GetList<TEntity>(int batchCount, Action<IEnumerable<TEntity>> batchEntityCallback, IQuery<TEntity> query)
            where TEntity : class
        {
            // Reads rows from a query the caller has built, so this overload opens no context and
            // catches nothing; every row is added to the full result, and batches of batchCount
            // rows are also handed to the callback as they fill.
            var list = new List<TEntity>();

            var batchEntity = new List<TEntity>();

            var reader = query.GetDataReader();
            // GetRowParser builds one mapping function from the reader's column layout, which is
            // then reused for every row rather than resolved per row.
            var rowParser = reader.GetRowParser<TEntity>();
            
            while (reader.Read())
            {
                var entity = rowParser(reader);
                list.Add(entity);
                batchEntity.Add(entity);

                // Batching is off when batchCount is zero or negative; then no callback is ever
                // made and only the full list is returned.
                if (batchCount > 0 && batchEntity.Count >= batchCount)
                {
                    if (batchEntityCallback != null)
                    {
                        // The callback gets the current batch list; a new list replaces it right
                        // after, so the callback may keep the one it received without later rows
                        // being appended to it.
                        batchEntityCallback(batchEntity);
                    }
                    //recreate
                    batchEntity = new List<TEntity>();
                }
            }

            //剩下的也调用
            if (batchCount > 0 && batchEntity.Count > 0)
            {
                // Flushes the final short batch: with batchCount 3 and 7 rows the callback sees 3,
                // 3 and then 1 entity here, while the returned list holds all 7.
                if (batchEntityCallback != null)
                {
                    batchEntityCallback(batchEntity);
                }

                // Only drops the local reference; the returned list already holds every entity.
                batchEntity = null;
            }


            // The full list is built whether or not a callback is given, so memory grows with the
            // row count even in batch mode.
            return list;
        }

        /// <summary>
        /// 根据长id列表获取UUID列表
        /// </summary>
        public IEnumerable<string> GetUUIDsByIds<TEntity>(DBKey dbKey, IEnumerable<long> ids)
            where TEntity : class, IMaterialEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                var query = context.From<TEntity>();
                // Selects rows whose numeric Id is in ids; ids with no matching row simply yield
                // no UUID, so the result can be shorter than the input.
                var list = query.Where(m => m.Id.In(ids));

                // Only the UUID column is projected; the order follows the query, not the order of
                // ids.
                return list.Select(m => m.UUID);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 删除表中所有数据
        /// </summary>
        public int DropTable<TEntity>(DBKey dbKey)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // Removes rows through Delete(true) rather than dropping the table; the return
                // value is the count Delete reports.
                return context.From<TEntity>().Delete(true);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 长id到uuid的映射
        /// </summary>
        public Dictionary<long, string> GetDicIdUUID<TEntity>(DBKey dbKey)
            where TEntity : class, IMaterialEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                var dic = new Dictionary<long, string>();
                // Reads every row of the table to build the map; there is no filter.
                foreach (var item in context.From<TEntity>().Select())
                {
                    // Indexer assignment instead of Add means a repeated Id does not throw: the
                    // UUID of the last row read wins.
                    dic[item.Id] = item.UUID;
                }
                return dic;
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 按条件查询uuid列表
        /// </summary>
        public IEnumerable<string> GetUUIDList<TEntity>(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql)
            where TEntity : class, IEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // Same filter, order and null/empty rules as the string-based GetList, but without
                // paging and projecting only UUID; ToList materialises the ids into a list before
                // the finally block closes the context.
                return context.From<TEntity>().Where(m => m.UUID.In(inUUIDs), inUUIDs != null)
                              .Where(whereSql, !string.IsNullOrEmpty(whereSql))
                              .OrderBy(orderSql, !string.IsNullOrEmpty(orderSql))
                              .Select(m => m.UUID).ToList();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 求实体数量
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="predicate">过滤条件</param>
        /// <returns>数量</returns>
        public long Count<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // With a null predicate no Where is added, so the count covers every row of the
                // entity's table.
                return context.From<TEntity>()
                              .Where(predicate, predicate != null)
                              .Count();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="predicate">过滤条件</param>
        /// <returns>删除成功行数</returns>
        public int Delete<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // With a null predicate no Where clause is added before Delete.
                return context.From<TEntity>()
                              .Where(predicate, predicate != null)
                              .Delete();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 批量删除实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="list">实体列表</param>
        /// <returns>删除成功行数</returns>
        public int DeleteList<TEntity>(DBKey dbKey, IEnumerable<TEntity> list)
            where TEntity : class, IEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // Entities are matched only by UUID; any other field values on the passed entities
                // play no part in choosing rows.
                var ids = list.Select(m => m.UUID);

                return context.From<TEntity>()
                              .Where(m => m.UUID.In(ids))
                              .Delete();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="entity">实体类型</param>
        /// <returns>删除成功行数</returns>
        public int Delete<TEntity>(DBKey dbKey, TEntity entity)
            where TEntity : class, IEntity
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // Only the UUID decides which row is deleted, so an entity with just its UUID set
                // is enough.
                return context.From<TEntity>()
                              .Where(m => m.UUID == entity.UUID)
                              .Delete();
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="entity">实体</param>
        /// <returns>更新成功行数</returns>
        public int Update<TEntity>(DBKey dbKey, TEntity entity)
            where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // The entity goes to the framework's Update unchanged; unlike Insert, no UUID is
                // generated here.
                return context.From<TEntity>().Update(entity);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="entities">实体列表</param>
        /// <param name="expression">待更新列 表达式树</param>
        /// <returns>成功行数，如果没有返回或抛出异常则返回-1</returns>
        public int UpdateList<TEntity>(DBKey dbKey, IEnumerable<TEntity> entities, Expression<Func<TEntity, object>> expression = null)
                where TEntity : class
        {
            var context = DBKeyHelper.GetDbContext(dbKey);

            try
            {
                // The column-selection expression is forwarded as is, together with all entities,
                // in a single framework call.
                return context.From<TEntity>().Update(entities, expression);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 自动生成主键
        /// </summary>
        /// <param name="entities">实体</param>
        /// <returns>返回实体</returns>
        public IEnumerable<TEntity> BuildPrimaryKey<TEntity>(IEnumerable<TEntity> entities)
            where TEntity : IEntity
        {
            // Fills in missing keys in place and leaves existing UUIDs untouched, so re-inserting
            // an entity that already has a UUID keeps it.
            foreach (var item in entities)
            {
                // Both null and empty count as missing; each such entity gets its own value from
                // DbTools.NewGuid.
                if (string.IsNullOrEmpty(item.UUID))
                {
                    item.UUID = DbTools.NewGuid();
                }
            }
            // Returns the same sequence it was given, with its items changed, so the call can be
            // chained.
            return entities;
        }

        /// <summary>
        /// 通过自定义查询语句查询指定列
        /// </summary>
        public List<string> GetCustomQueryByColumnName(DBKey key, string sqlstring, string columnName)
        {

            // The SQL text runs as given, with no parameters, and one string is collected per
            // result row in reader order.
            List<string> resultList = new List<string>();

            // The using block disposes the reader even if reading fails; exceptions are not caught
            // or logged here.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (dr.Read())
                {
                    // Looks the column up by name on each row; a DBNull value becomes an empty
                    // string through ToString.
                    resultList.Add(dr[columnName].ToString());
                }
            }
            return resultList;

        }

        /// <summary>
        /// 通过自定义查询语句查询本地状态集合
        /// </summary>
        public HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql)
        {
            // A set, so repeated LocalState values across rows are kept only once and the result
            // carries no row order.
            HashSet<int> localStates = new HashSet<int>();

            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(dBKey, sql, null))
            {
                while (dr.Read())
                {
                    // The query must return a column named LocalState; each value is converted to
                    // int before it is added.
                    localStates.Add(MyConvert.ToInt(dr["LocalState"]));
                }
            }
            return localStates;
        }

        /// <summary>
        /// 执行标量查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            try
            {
                // Unlike most methods here, errors do not propagate: they are logged with the
                // query text and null is returned.
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
            }
            catch (System.Exception ex)
            {
                Log.Error("ExecuteScalar KeyWord " + queryString, ex);
                // A null result can therefore mean either a failed query or a query whose scalar
                // is itself null.
                return null;
            }
        }

        /// <summary>
        /// 执行非查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlString"></param>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // The begin and end entries bracket the call; the finally block writes the end entry
            // on failure too.
            Log.Info("Begin ExecuteNonQuery KeyWord");
            try
            {
                // A transaction is begun on the connection returned for this key; if the statement
                // throws, the using block disposes the transaction before the catch logs and
                // rethrows.
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteTransaction tra = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    // Commit is reached only when ExecuteNonQuery returned without throwing.
                    tra.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Log.Error("ExecuteNonQuery KeyWord " + sqlString, ex);
                throw;
            }
            finally
            {
                Log.Info("End ExecuteNonQuery KeyWord");
            }
        }
        
        /// <summary>
        /// 计划上传成功更新所有UUId
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="plan"></param>
        /// <returns></returns>
        public int UploadPlanUUids(DBKey dbKey, Plan plan)
        {
            // After a plan upload, copies the plan's CpcPlanId onto every child row that
            // references the plan by Planuuid, in ten tables, through one SQL batch.
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {

                //改Pghid
                string updatesql = @"
update [group] set CpcPlanId=@CpcPlanId where Planuuid=@planuuids;
update keyword set CpcPlanId=@CpcPlanId where Planuuid=@planuuids;
update idea set CpcPlanId=@CpcPlanId where Planuuid=@planuuids;
update InputStyleBind set PlanId=@CpcPlanId where Planuuid=@planuuids;
update extraidea set CpcPlanId=@CpcPlanId where Planuuid=@planuuids; 
update crownlist set CpcPlanId=@CpcPlanId where Planuuid=@planuuids; 
update CrownCommonKey set CpcPlanId=@CpcPlanId where Planuuid=@planuuids; 
update SuperCrownKeyword set CpcPlanId=@CpcPlanId where Planuuid=@planuuids; 
update SuperCrownidea set CpcPlanId=@CpcPlanId where Planuuid=@planuuids;
update MaterialStyleGrp set TargetId=@CpcPlanId where TargetUUID=@planuuids and Level=2;";

                // A one-element array of parameter objects; every statement in the batch binds the
                // same CpcPlanId and planuuids values.
                var updateEntities = new[] { new { CpcPlanId = plan.CpcPlanId, planuuids = plan.UUID } };
                // No transaction is begun here, unlike UploadGroupIDs; the returned count is
                // whatever Execute reports for the batch.
                int effectRowCount = context.Execute(updatesql, updateEntities, null, commandType: CommandType.Text);
                return effectRowCount;
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// Group编辑完成可以刷新ID，以UUID为KEY，按GroupID、CpcGroupID赋值
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public int UploadGroupIDs(DBKey dbKey, IEnumerable<Group> list)
        {
            // Copies each group's GroupID onto its own group row and the rows that reference it by
            // Groupuuid; the MaterialStyleGrp statement is limited to Level 3 rows, as the plan
            // version is limited to Level 2.
            var context = DBKeyHelper.GetDbContext(dbKey);
            
            try
            {
                //开启事务 保证数据原子级性
                context.BeginTransaction();
                // One batch of ten updates, run for each group's parameter object; all groups
                // share the single transaction begun just above.
                string updatesql = @"
update [group] set GroupID=@GroupID where Groupuuid=@Groupuuid;
update keyword set GroupID=@GroupID where Groupuuid=@Groupuuid;
update idea set GroupId=@GroupId where Groupuuid=@Groupuuid;
update InputStyleBind set GroupId=@GroupId where Groupuuid=@Groupuuid;
update extraidea set GroupId=@GroupId where Groupuuid=@Groupuuid;
update crownlist set GroupId=@GroupId where Groupuuid=@Groupuuid;
update CrownCommonKey set GroupId=@GroupId where Groupuuid=@Groupuuid;
update SuperCrownKeyword set GroupId=@GroupId where Groupuuid=@Groupuuid;
update SuperCrownidea set GroupId=@GroupId where Groupuuid=@Groupuuid;
update MaterialStyleGrp set TargetId=@GroupId where TargetUUID=@Groupuuid and Level=3;";


                // One anonymous parameter object per group, pairing its GroupID with its UUID,
                // which the SQL uses as Groupuuid.
                List<object> updateEntities = new List<object>();

                foreach(var item in list)
                {
                    updateEntities.Add(new {
                        GroupID = item.GroupID,
                        Groupuuid = item.UUID});
                }
                // The whole list goes in one Execute call; with an empty list no parameter objects
                // are bound.
                int effectRowCount = context.Execute(updatesql, updateEntities, null, commandType: CommandType.Text);

                // Commit follows every group's updates, so a failure on any group rolls back all
                // of them.
                context.Commit();

                return effectRowCount;
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }

        }
        
        /// <summary>
        /// 局部更新本地状态计数
        /// </summary>
        public void UpdateLocalStateCount(DBKey dbKey, IEnumerable<string> grpuuids)
        {
            // Recomputes each group's LocalStateCount from scratch, one UPDATE per group inside a
            // single transaction, so either every listed group is refreshed or none is.
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                context.BeginTransaction();

                foreach (string grpuuid in grpuuids)
                {
                    // Adds up the rows with a non-zero LocalState across seven child tables; for
                    // example 2 such keywords and 1 idea in a group store 3. InputStyleBind is not
                    // counted here, unlike in UpdateTagCount.
                    string sql = "update [Group] set localstatecount = (select count(1) from [KeyWord] where Groupuuid=@grpuuid and LocalState != 0)"
                        + "+(select count(1) from [Idea] where Groupuuid=@grpuuid and LocalState != 0)"
                        + "+(select count(1) from [Extraidea] where Groupuuid=@grpuuid and LocalState != 0)"
                        + "+(select count(1) from [SuperCrownidea] where Groupuuid=@grpuuid and LocalState != 0)"
                        + "+ (select count(1) from [SuperCrownKeyword] where Groupuuid=@grpuuid and LocalState != 0)"
                        + "+ (select count(1) from [CrownCommonKey] where Groupuuid=@grpuuid and LocalState != 0) "
                        + "+(select count(1) from [CrownList] where Groupuuid=@grpuuid and LocalState != 0) "
                        + "where Groupuuid=@grpuuid";

                    // The group UUID is bound as the parameter grpuuid rather than placed in the
                    // SQL text, and the same value feeds every subquery and the outer filter.
                    context.Execute(sql, new { grpuuid = grpuuid }, commandType: CommandType.Text);
                }
                // An empty grpuuids sequence just begins and commits an empty transaction.
                context.Commit();

            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 高速更新本地状态计数
        /// </summary>
        public void UpdateLocalStateCount(DBKey key, Dictionary<string, int> groupLocalStateCount)
        {
            // Applies a delta per group instead of recounting, so it is much cheaper but relies on
            // the stored value already being right before the call.
            var context = DBKeyHelper.GetDbContext(key);

            try
            {
                // A null dictionary skips the transaction and does nothing, though the context is
                // still closed in finally.
                if (groupLocalStateCount != null)
                {
                    context.BeginTransaction();

                    //有更改的分组
                    foreach (var pair in groupLocalStateCount)
                    {
                        // Adds the delta to the stored count: a group at 5 with a value of -2 ends
                        // at 3. Keys with no matching group update no row, and the row count in
                        // result is not used.
                        int result = context.From<Group>()
                                    .Set(a => a.LocalStateCount, a => a.LocalStateCount + pair.Value)
                                    .Where(a => a.UUID == pair.Key)
                                    .Update();
                    }

                    // All deltas commit together; a failure on any group rolls back the ones
                    // applied before it.
                    context.Commit();
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 局部更新标签计数
        /// </summary>
        public void UpdateTagCount(DBKey dbKey, IEnumerable<string> grpuuids)
        {
            // Same recount pattern as the list-based UpdateLocalStateCount, but for TagCount,
            // counting rows whose Tag is non-zero.
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                context.BeginTransaction();

                foreach (string grpuuid in grpuuids)
                {
                    // Covers eight child tables, InputStyleBind included; a group with 1 tagged
                    // keyword and 2 tagged ideas stores 3.
                    string sql = "update [Group] set tagcount = (select count(1) from [KeyWord] where Groupuuid=@grpuuid and Tag != 0)"
                    + "+(select count(1) from [Idea] where Groupuuid=@grpuuid and Tag != 0)"
                    + "+(select count(1) from [Extraidea] where Groupuuid=@grpuuid and Tag != 0)"
                    + "+(select count(1) from [SuperCrownidea] where Groupuuid=@grpuuid and Tag != 0)"
                    + "+ (select count(1) from [SuperCrownKeyword] where Groupuuid=@grpuuid and Tag != 0)"
                    + "+ (select count(1) from [CrownCommonKey] where Groupuuid=@grpuuid and Tag != 0) "
                    + "+ (select count(1) from [CrownList] where Groupuuid=@grpuuid and Tag != 0) "
                    + "+ (select count(1) from [InputStyleBind] where Groupuuid=@grpuuid and Tag != 0) "
                    + "where Groupuuid=@grpuuid";

                    // Uses the same bound grpuuid parameter for every subquery and for the outer
                    // filter.
                    context.Execute(sql, new { grpuuid = grpuuid }, commandType: CommandType.Text);
                }
                context.Commit();

            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        /// <summary>
        /// 高速更新标签计数
        /// </summary>
        public void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount)
        {
            // Delta version for TagCount with the same rules as the dictionary-based
            // UpdateLocalStateCount: a null map does nothing, and all deltas commit or roll back
            // together.
            var context = DBKeyHelper.GetDbContext(key);

            try
            {
                if (groupTagCount != null)
                {
                    context.BeginTransaction();

                    //有更改的分组
                    foreach (var pair in groupTagCount)
                    {
                        // Adds the delta to the stored TagCount of the group whose UUID matches
                        // the key; the row count is ignored.
                        int result = context.From<Group>()
                                    .Set(a => a.TagCount, a => a.TagCount + pair.Value)
                                    .Where(a => a.UUID == pair.Key)
                                    .Update();
                    }

                    context.Commit();
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    context.Rollback();
                }

                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }
        
        /// <summary>
        /// Recounts TagCount for a set of groups with one grouped query instead of one UPDATE per
        /// group; the caller owns the context and any transaction around it, so nothing is logged,
        /// rolled back or closed here.
        /// </summary>
        public void UpdateTagCountV2(IDbContext context, IEnumerable<string> groupuuids)
        {

            // Every requested group starts at 0, so groups with no tagged rows are written back as
            // 0 rather than left unchanged.
            Dictionary<string, int> groupTagCountMap = new Dictionary<string, int>();

            // An empty sequence returns before any SQL is built, which also avoids an empty IN
            // list.
            if (groupuuids.Count() == 0)
            {
                return;
            }

            foreach (var item in groupuuids)
            {
                // Indexer assignment means repeated UUIDs in the input collapse to one entry.
                groupTagCountMap[item] = 0;
            }

            // Single quotes are doubled before the UUIDs are joined into the quoted IN list: ids a
            // and b become a','b, and the surrounding quotes in the SQL give 'a','b'.
            string joinuuids = string.Join("','", groupuuids.Select(u => u == null ? null : u.Replace("'", "''")));


            // UNION ALL keeps every row, so the grouped count is the total number of tagged rows
            // across all eight tables; a group with 2 tagged keywords and 1 tagged idea yields CC
            // 3.
            string sql = "select count(Groupuuid) AS CC, Groupuuid from ("
                + "select Groupuuid from [KeyWord] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [Idea] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [Extraidea] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [SuperCrownidea] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [SuperCrownKeyword] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [CrownCommonKey] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [CrownList] where Groupuuid in ('" + joinuuids + "') and Tag != 0 "
                + "UNION ALL "
                + "select Groupuuid from [InputStyleBind] where Groupuuid in ('" + joinuuids + "') and Tag != 0) group by Groupuuid; ";

            // Rows come back untyped, so CC and Groupuuid are read by name from each dynamic row
            // below.
            var results = context.Query(sql);

            foreach (var row in results)
            {
                // Parses the count through its string form so it works whatever numeric type the
                // provider returns for it.
                int count = int.Parse(row.CC.ToString());
                string groupuuid = row.Groupuuid;

                // Only groups that appear in the result overwrite their 0; a group with no tagged
                // rows produces no row and keeps 0.
                if (!string.IsNullOrEmpty(groupuuid))
                {
                    groupTagCountMap[groupuuid] = count;
                }
            }


            var list = groupTagCountMap.Select(s => new Group { UUID = s.Key, TagCount = s.Value });


            // The column expression limits the update to UUID and TagCount, so the other, unset
            // fields of these Group objects are not written.
            context.From<Group>().Update(list, m => new { UUID = m.UUID, TagCount = m.TagCount });           

        }

        /// <summary>
        /// 处理数据操作异常
        /// </summary>
        /// <param name="ex"></param>
        protected void OnException(Exception ex)
        {
            // Shared by the context-based methods: it only logs, and each caller rethrows after
            // calling it.
            Log.Error("Data access error：", ex);
        }
    }
}
