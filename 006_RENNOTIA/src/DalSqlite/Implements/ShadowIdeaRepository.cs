using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 影子创意（IdeaShadow 表）
    /// </summary>
    public class ShadowIdeaRepository : MaterialBaseRepository, IShadowIdeaRepository
    {
        public ShadowIdeaRepository(ILogService log)
            : base(log)
        {
        }

        public int Delete(DBKey dbKey, Expression<Func<ShadowIdea, bool?>> predicate = null)
        {
            return Delete<ShadowIdea>(dbKey, predicate);
        }

        /// <summary>
        /// 按创意id删除影子创意
        /// </summary>
        public int DeleteById(DBKey key, IEnumerable<long> ideaids)
        {
            return Delete<ShadowIdea>(key, m => m.Id.In(ideaids));
        }
    }
}
