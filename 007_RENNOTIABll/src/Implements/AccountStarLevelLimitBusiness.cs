/*
 * Sets up the business object for account star-level change records. The shared base repository
 * goes to BaseBusiness, and the log service and the star-level repository are kept in private
 * fields for this class's own use.
 */
namespace RENNOTIA.Bll.Implements
{
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.Model;

    using Melrorix.Framework;

    /// <summary>
    /// 用户的星级变更记录的Business业务
    /// </summary>
    public class AccountStarLevelLimitBusiness : BaseBusiness, IAccountStarLevelLimitBusiness
    {
        private ILogService _api = null;
        private IAccountStarLevelLimitRepository _repository = null;

        public AccountStarLevelLimitBusiness(ILogService log, IAccountStarLevelLimitRepository repository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
        }

    }
}
