/*
 * Configures MaterialStyleShadowUploader for SubchainGroupLong shadows with the
 * ISubchainGroupLongBusiness store. Its TypeName 子链 is shared by every subchain uploader shown, so
 * MaterialType and the store set them apart.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    public class SubchainGroupLongShadowUploader : MaterialStyleShadowUploader
    {
        public SubchainGroupLongShadowUploader(MAccountState accountState, List<MaterialStyleEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.SubchainGroupLong;
            MaterialStyleBusiness = IoC.Get<ISubchainGroupLongBusiness>();
            TypeName = "子链";
        }
    }
}
