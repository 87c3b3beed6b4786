/*
 * PC variant of the Crown list business. It keeps the inherited CrownListBusiness behaviour and
 * sets DeviceType to Pc and MaterialType to CrownList, which inherited code reading those
 * properties uses. It also adds an explicit IMaterialBusiness.DeleteByIds that forwards to the
 * DeleteByIds reachable from this class.
 */
namespace RENNOTIA.Bll.Implements
{
    using System.Collections.Generic;

    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using Melrorix.Framework;
    using RENNOTIA.Model;
    /// <summary>
    /// Pc界面，皇冠通投名单
    /// 2016-05-31：添加主键属性DeviceType，方便后面验证数据时查询
    /// </summary>
    public class CrownListPcBusiness : CrownListBusiness, ICrownListPcBusiness
    {
        private ILogService _log = null;
        private ICrownListRepository _repository = null;

        public CrownListPcBusiness(ILogService log, ICrownListRepository repository,
            IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository grpRepository)
            : base(log, repository, materialStyleRepository, grpRepository)
        {
            _log = log;
            _repository = repository;
            // These two assignments must happen in the constructor so the values are present
            // before any inherited method runs.
            this.DeviceType = DeviceType.Pc;
            this.MaterialType = MelrorixEnum.MaterialType.CrownList;
        }

        /// <summary>
        /// Only callers going through IMaterialBusiness see this method. It returns whatever count
        /// the forwarded DeleteByIds returns.
        /// </summary>
        int IMaterialBusiness.DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return DeleteByIds(dbKey, ids);
        }
    }
}
