/*
 * Mobile variant of SuperCrownideaBusiness, which passes its dependencies to the base and fixes
 * the device type to Mobile.
 */
using System.Data.SQLite;

using Melrorix.Framework;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Implements
{
    public class SuperCrownideaMobileBusiness : SuperCrownideaBusiness, ISuperCrownideaMobileBusiness
    {
        private ILogService _log;
        private ISuperCrownideaRepository _repository;

        public SuperCrownideaMobileBusiness(ILogService log,
            ISuperCrownideaRepository repository)
            : base(log, repository)
        {
            // These are this class's own private references, separate from any fields the base
            // keeps.
            this._log = log;
            this._repository = repository;
            // Set after the base constructor has run.
            this.DeviceType = Model.MelrorixEnum.DeviceType.Mobile;
        }
    }
}
