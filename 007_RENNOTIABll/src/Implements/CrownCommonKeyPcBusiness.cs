/*
 * PC variant of the Crown common-keyword business. It adds nothing to CrownCommonKeyBusiness
 * except setting MaterialType to CrownCommonKey and DeviceType to Pc. Inherited code that reads
 * those properties therefore works on PC rows, while the mobile counterpart passes Mobile to the
 * same repository calls.
 */
namespace RENNOTIA.Bll.Implements
{
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using Melrorix.Framework;
    using RENNOTIA.Model;

    /// <summary>
    /// Pc界面，皇冠通投词
    /// </summary>
    public class CrownCommonKeyPcBusiness : CrownCommonKeyBusiness, ICrownCommonKeyPcBusiness
    {
        private ILogService _log = null;
        private ICrownCommonKeyRepository _repository = null;

        public CrownCommonKeyPcBusiness(ILogService log, ICrownCommonKeyRepository repository, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, repository, materialStyleRepository, materialStyleGrpRepository)
        {
            _log = log;
            _repository = repository;
            // Both values must be set in the constructor so they are in place before any inherited
            // method is called.
            this.MaterialType = MelrorixEnum.MaterialType.CrownCommonKey;
            this.DeviceType = MelrorixEnum.DeviceType.Pc;
        }
    }
}
