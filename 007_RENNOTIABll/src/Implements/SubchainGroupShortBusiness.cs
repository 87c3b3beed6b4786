/*
 * Short-tail group keyword business, which reuses SubchainBaseBusiness and differs from the other
 * subchain classes only in the material type it sets.
 */
using System.Data.SQLite;

using Melrorix.Framework;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using System.Linq.Expressions;
using Melrorix.Language;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 短尾词
    /// </summary>
    public class SubchainGroupShortBusiness : SubchainBaseBusiness, ISubchainGroupShortBusiness
    {
        public SubchainGroupShortBusiness(ILogService log,
            IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        { 
            // Set after the base constructor returns, so the base constructor cannot see this
            // value.
            this.MaterialType = Model.MelrorixEnum.MaterialType.SubchainGroupShort;
        }
    }
}
