/*
 * Gives every entity type derived from BaseEntity generic create, read, update, delete and count
 * operations. Each call takes a DBKey, gets a fresh database context from it, runs one query built
 * with the framework's From<TEntity>() and closes the context before returning. No connection is
 * kept between calls, so no call order is required. Failures go to the static OnException hook and
 * are then rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Transactions;
using System.Data;
using Melrorix.Framework.Database;
using Melrorix.Framework.Database.Util;
using Entity = RENNOTIA.Model.Entity.BaseEntity;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// Has no fields; each call makes and closes its own context, so all state lives in the
    /// database that the DBKey selects.
    /// </summary>
    public class BaseRepository<TEntity> : IBaseRepository<TEntity> where TEntity : Entity
    {

        public int Insert(DBKey dbKey, TEntity entity)
        {
            var db = dbKey.GetDbContext();
            try
            {
                return db.From<TEntity>().Insert(entity);

            }
            catch (Exception ex)
            {
                OnException(ex);
                // A bare throw keeps the original stack trace, so callers still see the
                // framework's exception after the hook has run.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the context is closed even when the insert
                // throws.
                db.Close();
            }
        }      
       
        /// <summary>
        /// Inserts the whole list through one context; the result is a long, unlike the
        /// single-entity overload.
        /// </summary>
        public long Insert(DBKey dbKey, List<TEntity> list)
        {
            var db = dbKey.GetDbContext();
            try
            {
                return db.From<TEntity>().Insert(list);

            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
        }
        
        public TEntity GetSingle(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
        {
            var context = dbKey.GetDbContext();
            try
            {
                // The predicate goes to the framework's Where as an expression tree, so the
                // framework handles the filter and the single-row rule.
                return context.From<TEntity>().Where(predicate).Single();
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

        public IEnumerable<TEntity> GetList(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null
            , Expression<Func<TEntity, object>> orderField = null
            , Expression<Func<TEntity, object>> partialColumns = null)
        {
            var db = dbKey.GetDbContext();
            try
            {
                // Without a column selector, Select() returns full entities; with one, only the
                // named columns are requested.
                if (partialColumns == null)
                {
                    return db.From<TEntity>().Where(predicate).OrderBy(orderField).Select();
                }
                else
                {
                    // Joins the Value of each entry from BuildColumns with commas: two entries
                    // with values Id and Name give the list "Id,Name".
                    string columns = string.Join(",", ExpressionUtil.BuildColumns(partialColumns).Select(s => s.Value));
                    return db.From<TEntity>().Where(predicate).OrderBy(orderField).Select(columns);
                }


            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                // The context is closed before the caller enumerates the returned sequence.
                db.Close();

            }
        }
       
        public long Count(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
        {
            var context = dbKey.GetDbContext();
            try
            {
                return context.From<TEntity>().Where(predicate).Count();
            }
            catch (Exception ex)
            {
                // Calls the same static hook as the other methods; the class-name prefix changes
                // nothing.
                BaseRepository<TEntity>.OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }
        
        public int Delete(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
        {
            var db = dbKey.GetDbContext();
            try
            {
                // The predicate passed to Where decides which rows are deleted; the row count
                // comes from the framework.
                return db.From<TEntity>().Where(predicate).Delete();

            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
        }
       
        public int Update(DBKey dbKey, TEntity entity)
        {
            var db = dbKey.GetDbContext();
            try
            {
                return db.From<TEntity>().Update(entity);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
        }
       
        /// <summary>
        /// Updates every entity through one shared context and returns the framework's combined
        /// count.
        /// </summary>
        public int Update(DBKey dbKey, IEnumerable<TEntity> entities)
        {
            var db = dbKey.GetDbContext();
            try
            {
                return db.From<TEntity>().Update(entities);

            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                db.Close();
            }
        }

        /// <summary>
        /// Runs before each rethrow; its body is empty, so it changes no exception flow.
        /// </summary>
        public static void OnException(Exception ex)
        {
        }
    }
}
