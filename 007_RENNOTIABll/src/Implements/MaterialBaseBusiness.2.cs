/*
 * Wraps a material repository, handing it to BaseBusiness and also keeping it here so UUID lookups
 * by id can be forwarded to it.
 */
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;

namespace RENNOTIA.Bll.Implements
{
    public class MaterialBaseBusiness : BaseBusiness
    {
        ILogService _log;
        IMaterialBaseRepository _repository;

        public List<string> MaterialIndexList { get; set; }

        public MaterialBaseBusiness(ILogService log, IMaterialBaseRepository repository)
            : base(repository)
        {
            this._log = log;
            // The same repository instance is passed to the base constructor and stored here.
            this._repository = repository;
        }
        /// <summary>
        /// Forwards all arguments unchanged to the repository; isShadow defaults to false when
        /// omitted.
        /// </summary>
        public IEnumerable<string> GetUUIDsByIds<TEntity>(DBKey dbKey, IEnumerable<long> ids, bool isShadow = false) where TEntity : class,IIsShadowEntity
        {
            return _repository.GetUUIDsByIds<TEntity>(dbKey, ids, isShadow);
        }
    }
}
