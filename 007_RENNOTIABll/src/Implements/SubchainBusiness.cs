/*
 * Subchain business logic with no members of its own: all behaviour comes from
 * SubchainBaseBusiness, and the constructor just forwards the log service and both material style
 * repositories.
 */
using Melrorix.Framework;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Framework.Database;
using System.Linq.Expressions;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Bll.Interfaces;

namespace RENNOTIA.Bll.Implements
{
    public class SubchainBusiness : SubchainBaseBusiness, ISubchainBusiness
    {
        public SubchainBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
        }
    }
}
