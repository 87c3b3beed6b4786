using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MaterialStyle = RENNOTIA.Model.Entity.MaterialStyleEntity;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 样式物料（MaterialStyle 表）；样式物料不属于推广组，ifCountStatus 不起作用
    /// </summary>
    public class MaterialStyleRepository : MaterialBaseRepository, IMaterialStyleRepository
    {
        public MaterialStyleRepository(ILogService log)
            : base(log)
        {
        }

        public long Count(DBKey dbKey, string whereSql, IEnumerable<string> unIncludeUUIDs)
        {
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                return context.From<MaterialStyle>()
                              .Where(whereSql, !string.IsNullOrEmpty(whereSql))
                              .Where(m => m.UUID.NotIn(unIncludeUUIDs), unIncludeUUIDs != null && unIncludeUUIDs.Any())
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

        public int Delete(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null)
        {
            return Delete<MaterialStyle>(dbKey, predicate);
        }

        public int Delete(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null, bool ifCountStatus = true)
        {
            return Delete<MaterialStyle>(dbKey, predicate);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, MelrorixEnum.MaterialType materialType)
        {
            return GetFailedList<MaterialStyle>(dbKey, materialType, null);
        }

        public IEnumerable<MaterialStyle> GetList(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null, Expression<Func<MaterialStyle, object>> orderField = null, Expression<Func<MaterialStyle, object>> partialColumns = null)
        {
            return GetList<MaterialStyle>(dbKey, predicate, orderField, partialColumns);
        }

        public IEnumerable<MaterialStyle> GetList(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null)
        {
            return GetList<MaterialStyle>(dbKey, whereSql, inUUIDs, orderSql, startIndex, pageSize, partialColumns);
        }

        public MaterialStyle GetSingle(DBKey dbKey, Expression<Func<MaterialStyle, bool?>> predicate = null)
        {
            return GetSingle<MaterialStyle>(dbKey, predicate);
        }

        public IEnumerable<MaterialStyle> GetUploadMaterialBatch<TResult>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.OnlineType tag, int batchCount, Action<IEnumerable<MaterialStyle>> batchEntityCallback, Expression<Func<MaterialStyle, TResult>> columns = null)
        {
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                return GetList(batchCount, batchEntityCallback, context.From<MaterialStyle>().Where(m => m.Tag == tag && m.MaterialType == materialType));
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

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.OnlineType tag)
        {
            return GetUploadMaterialuuids<MaterialStyle>(dbKey, tag, materialType, null);
        }

        public IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, MelrorixEnum.MaterialType materialType)
        {
            return GetUploadShadowMaterialuuids<MaterialStyle>(dbKey, materialType, null);
        }

        public bool DeleteMaterialStyleList(DBKey dbKey, IEnumerable<string> uuids)
        {
            return Delete<MaterialStyleEntity>(dbKey, m => m.UUID.In(uuids)) > 0;
        }

        public long InsertList(DBKey dbKey, IEnumerable<MaterialStyle> list, bool ifCountStatus = true)
        {
            return InsertList<MaterialStyle>(dbKey, list);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<MaterialStyle> MaterialStyles, Expression<Func<MaterialStyle, object>> updateColumns, bool ifCountStatus = true)
        {
            return UpdateList<MaterialStyle>(dbKey, MaterialStyles, updateColumns);
        }
    }
}
