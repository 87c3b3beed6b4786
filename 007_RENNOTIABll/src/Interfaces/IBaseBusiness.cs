/*
 * Generic data-access contract that every other business interface in this document extends, apart
 * from IGridSearchBusiness. Each call is scoped by a DBKey. Filters, ordering and column choices
 * arrive as expression trees, so implementations receive inspectable expressions rather than
 * compiled delegates.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq.Expressions;
using RENNOTIA.API.Melrorix;

// Sqlite
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IBaseBusiness
    {
        /// <summary>
        /// The predicate yields bool? rather than bool, and every selector argument is optional
        /// with a null default.
        /// </summary>
        IEnumerable<TEntity> GetList<TEntity>(DBKey dbKey,
            Expression<Func<TEntity, bool?>> predicate = null, Expression<Func<TEntity, object>> orderField = null,
            Expression<Func<TEntity, object>> partialColumns = null) where TEntity : class;

        TEntity GetSingle<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null) where TEntity : class;

        /// <summary>
        /// Only entities implementing IEntity can be batch-inserted; the count comes back as long,
        /// while Update returns int.
        /// </summary>
        long InsertList<TEntity>(DBKey dbKey, IEnumerable<TEntity> list) where TEntity : class, IEntity;

        int Update<TEntity>(DBKey dbKey, TEntity entity) where TEntity : class;
    }
}
