/*
 * Configures the shared MaterialStyleShadowUploader for picture-text shadows. The constructor
 * passes its arguments to the base, then sets MaterialType.PicText, the IPicTextBusiness store
 * from the IoC container, and TypeName.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    public class PicTextShadowUploader : MaterialStyleShadowUploader
    {
        public PicTextShadowUploader(MAccountState accountState, List<MaterialStyleEntity> materialStyles, bool isFirst) : base(accountState, materialStyles, isFirst)
        {
            MaterialType = MaterialType.PicText;
            MaterialStyleBusiness = IoC.Get<IPicTextBusiness>();
            TypeName = "图文";
        }
    }
}
