/*
 * Sets up the business object for account status. Generic data access goes to BaseBusiness through
 * the base repository, and the log service and the status repository are held in private fields.
 */
namespace RENNOTIA.Bll.Implements
{
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using RENNOTIA.Model.Entity;

    using Melrorix.Framework;

    /// <summary>
    /// UserStatus 用户的状态
    /// </summary>
    public class AccountStatusBusiness : BaseBusiness, IAccountStatusBusiness
    {
        private ILogService _api = null;
        private IAccountStatusRepository _repository = null;

        public AccountStatusBusiness(ILogService log, IAccountStatusRepository repository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
        }
    }
}
