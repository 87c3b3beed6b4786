using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Dapper;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 样式物料与计划/推广组的绑定（MaterialStyleGrp 表）
    /// </summary>
    public class MaterialStyleGrpRepository : BaseRepository, IMaterialStyleGrpRepository
    {
        public MaterialStyleGrpRepository(ILogService log)
            : base(log)
        {
        }

        public MaterialStyleGrp GetSingle(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null)
        {
            return GetSingle<MaterialStyleGrp>(dbKey, predicate);
        }

        public IEnumerable<MaterialStyleGrp> GetList(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null, Expression<Func<MaterialStyleGrp, object>> orderField = null, Expression<Func<MaterialStyleGrp, object>> partialColumns = null)
        {
            return GetList<MaterialStyleGrp>(dbKey, predicate, orderField, partialColumns);
        }

        public int Delete(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null)
        {
            return Delete<MaterialStyleGrp>(dbKey, predicate);
        }

        /// <summary>
        /// 绑定关系不计入推广组的状态计数，ifCountStatus 不起作用
        /// </summary>
        public int Delete(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null, bool ifCountStatus = true)
        {
            return Delete<MaterialStyleGrp>(dbKey, predicate);
        }

        public long InsertList(DBKey dbKey, IEnumerable<MaterialStyleGrp> list, bool ifCountStatus = true)
        {
            return InsertList<MaterialStyleGrp>(dbKey, list);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<MaterialStyleGrp> MaterialStyles, Expression<Func<MaterialStyleGrp, object>> updateColumns, bool ifCountStatus = true)
        {
            return UpdateList<MaterialStyleGrp>(dbKey, MaterialStyles, updateColumns);
        }

        /// <summary>
        /// 每个计划/推广组绑定的样式物料数
        /// </summary>
        public IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes)
        {
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                return context.Query("select Level, TargetUUID, count(1) as Count from [MaterialStyleGrp] where MaterialType in @types group by Level, TargetUUID",
                                     new { types = materialTypes.Select(m => (int)m).ToArray() })
                              .Select(row => new MaterialStyleBindCount { Level = (MelrorixEnum.MaterialStyleGrpLevel)(int)(long)row.Level, TargetUUID = (string)row.TargetUUID, Count = (int)(long)row.Count })
                              .ToList();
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

        public IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType materialType, IEnumerable<string> targetUUIDs, IEnumerable<string> notIncludeMaterialStyleUUIDs)
        {
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                return context.Query("select Level, TargetUUID, count(1) as Count from [MaterialStyleGrp] where MaterialType = @type and TargetUUID in @targets and MaterialUUID not in @excluded group by Level, TargetUUID",
                                     new { type = (int)materialType, targets = (targetUUIDs ?? new string[0]).ToArray(), excluded = (notIncludeMaterialStyleUUIDs ?? new string[0]).ToArray() })
                              .Select(row => new MaterialStyleBindCount { Level = (MelrorixEnum.MaterialStyleGrpLevel)(int)(long)row.Level, TargetUUID = (string)row.TargetUUID, Count = (int)(long)row.Count })
                              .ToList();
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
    }
}
