/*
 * Configures MaterialStyleUploader over SubchainEntity records for
 * MaterialType.SubchainSingleShort, using ISubchainSingleShortBusiness from the IoC container. It
 * shares TypeName 子链 with the other subchain uploaders shown, so MaterialType tells them apart.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    public class SubchainSingleShortUploader : MaterialStyleUploader<SubchainEntity>
    {
        public SubchainSingleShortUploader(MAccountState accountState, List<SubchainEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.SubchainSingleShort;
            MaterialStyleBusiness = IoC.Get<ISubchainSingleShortBusiness>();
            TypeName = "子链";
        }
    }
}
