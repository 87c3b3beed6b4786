/*
 * Configures MaterialStyleUploader over SubchainEntity records for
 * MaterialType.SubchainSingleLong, using ISubchainSingleLongBusiness from the IoC container. It
 * shares TypeName 子链 with the other subchain uploaders shown.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    public class SubchainSingleLongUploader : MaterialStyleUploader<SubchainEntity>
    {
        public SubchainSingleLongUploader(MAccountState accountState, List<SubchainEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.SubchainSingleLong;
            MaterialStyleBusiness = IoC.Get<ISubchainSingleLongBusiness>();
            TypeName = "子链";
        }
    }
}
