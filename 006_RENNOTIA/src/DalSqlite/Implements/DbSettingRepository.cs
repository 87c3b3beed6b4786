/*
 * Keeps one settings row per database, chosen by DBKey, and manages the IsMerged flags on several
 * tables. GetLastChangeTime and AddOrUpdate both go through GetSingle, so a save updates whichever
 * row that call finds and inserts only when it finds none. UpdateIsMerged clears the flag on five
 * tables, and AddIsMerged sets it on the DbSetting table alone. SelectIsMerged reads those
 * DbSetting flags back. These three methods each take their own context from DBKeyHelper and close
 * it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using System.Data;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Data;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 物料设置
    /// </summary>
    public class DbSettingRepository : BaseRepository, RENNOTIA.DalSqlite.Interfaces.IDbSettingRepository
    {
        public DbSettingRepository(ILogService log)
            : base(log)
        { }

        /// <summary>
        /// 获取上次变更时间
        /// </summary>
        /// <returns></returns>
        public DateTime? GetLastChangeTime(DBKey dbKey)
        {
            // When no settings row exists yet, the method returns null instead of a default date.
            var model = GetSingle<DbSetting>(dbKey);
            if (model == null)
                return null;
            else
                return model.LastChangeTime;
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddOrUpdate(DBKey dbKey, DbSetting model)
        {
            //只有一条。
            var dbSettingModel = GetSingle<DbSetting>(dbKey);
            if (dbSettingModel == null)
            {
                // The first save gets the fixed key "1", so later saves find this row through
                // GetSingle and update it instead of inserting another.
                model.UUID = "1"; 
                return Insert<DbSetting>(dbKey, model);
            }
            else
            {
                // The caller's model is changed here: it takes the stored UUID so that Update aims
                // at the row already saved.
                model.UUID = dbSettingModel.UUID;
                return Update<DbSetting>(dbKey, model);
            }
        }     
   
        /// <summary>
        /// 会更新之前的数据
        /// </summary>
        /// <param name="dbKey"></param>
        public void UpdateIsMerged(DBKey dbKey)
        {
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                // All five updates share one transaction, so if any statement fails the rollback
                // also undoes the tables already cleared. None of them is left reset while the
                // others are not.
                dbContext.BeginTransaction();
                string Sql = @"
                    UPDATE 'Group' 
                    SET IsMerged = false 
                    WHERE IsMerged = true";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                Sql = @"
                    UPDATE 'KeyWord' 
                    SET IsMerged = false  
                    WHERE IsMerged = true";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                Sql = @"
                    UPDATE 'PLAN' SET IsMerged = false WHERE IsMerged = true";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                Sql = @"
                    UPDATE 'Idea' 
                    SET IsMerged = false  
                    WHERE IsMerged = true";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                Sql = @"
                    UPDATE 'DbSetting' 
                    SET IsMerged = false  
                    WHERE IsMerged = true";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                dbContext.Commit();
            }
            catch (Exception ex)
            {
                if (dbContext != null)
                    dbContext.Rollback();
                // The base class handling runs first, and then the exception is thrown again so
                // the caller still sees the failure after the rollback.
                this.OnException(ex);
                throw;
            }
            finally
            {
                // The context is closed both after a commit and after a rollback.
                dbContext.Close();
            }
        }

        /// <summary>
        /// 会更新之前的数据
        /// </summary>
        /// <param name="dbKey"></param>
        public void AddIsMerged(DBKey dbKey)
        {
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                dbContext.BeginTransaction();
                // Only DbSetting rows are marked as merged here, while Group, KeyWord, PLAN and
                // Idea are left as they are. This is narrower than the clearing done in
                // UpdateIsMerged.
                string Sql = @"
                    UPDATE 'DbSetting' 
                    SET IsMerged = true  
                    WHERE IsMerged = false";
                dbContext.Execute(Sql, null, null, CommandType.Text);

                dbContext.Commit();
            }
            catch (Exception ex)
            {
                if (dbContext != null)
                    dbContext.Rollback();
                this.OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

        /// <summary>
        /// 获取合并标记
        /// </summary>
        /// <returns></returns>
        public IEnumerable<bool> SelectIsMerged(DBKey dbKey)
        {
            IDbContext dbContext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                string Sql = @"select IsMerged from dbsetting ";
                // The query yields one flag for each DbSetting row, and no transaction is opened
                // because it only reads.
                return dbContext.Query<bool>(Sql);
            }
            catch (Exception ex)
            {
                this.OnException(ex);
                throw;
            }
            finally
            {
                dbContext.Close();
            }
        }

    }
}
