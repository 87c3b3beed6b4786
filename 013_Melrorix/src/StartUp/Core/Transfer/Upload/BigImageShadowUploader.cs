/*
 * Sets up the inherited shadow uploader for big-image material styles. The state and styles go to
 * the base constructor, then the material type, an IBigImageBusiness from IoC and the type name
 * are set.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
	using Caliburn.Micro;
	using RENNOTIA.Bll.Interfaces;
	using RENNOTIA.Model;
	using RENNOTIA.Model.Entity;
	using System.Collections.Generic;
	using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

	public class BigImageShadowUploader : MaterialStyleShadowUploader
	{
        public BigImageShadowUploader(MAccountState accountState, List<MaterialStyleEntity> materialStyles,  bool isFirst) : base(accountState,materialStyles,isFirst)
        {
            this.MaterialType = MelrorixEnum.MaterialType.BigImages;
            this.MaterialStyleBusiness = IoC.Get<IBigImageBusiness>();
            TypeName = "大图";
        }
	}
}
