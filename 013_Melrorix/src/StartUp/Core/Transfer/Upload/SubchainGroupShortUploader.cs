/*
 * Configures MaterialStyleUploader over SubchainEntity records for
 * MaterialType.SubchainGroupShort, using ISubchainGroupShortBusiness from the IoC container. It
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

    public class SubchainGroupShortUploader : MaterialStyleUploader<SubchainEntity>
    {
        public SubchainGroupShortUploader(MAccountState accountState, List<SubchainEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.SubchainGroupShort;
            MaterialStyleBusiness = IoC.Get<ISubchainGroupShortBusiness>();
            TypeName = "子链";
        }
    }
}
