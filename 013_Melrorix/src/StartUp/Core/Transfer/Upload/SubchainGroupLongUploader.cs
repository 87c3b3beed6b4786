/*
 * Configures MaterialStyleUploader over SubchainEntity records for MaterialType.SubchainGroupLong,
 * using ISubchainGroupLongBusiness from the IoC container. It shares TypeName 子链 with the other
 * subchain uploaders shown.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    public class SubchainGroupLongUploader : MaterialStyleUploader<SubchainEntity>
    {
        public SubchainGroupLongUploader(MAccountState accountState, List<SubchainEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.SubchainGroupLong;
            MaterialStyleBusiness = IoC.Get<ISubchainGroupLongBusiness>();
            TypeName = "子链";
        }
    }
}
