/*
 * Configures the shared material-style shadow uploader for picture-set materials. The base class
 * does the upload work, and this constructor sets the material type, the picture-set business
 * service and the display name.
 */
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Caliburn.Micro;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
	/// <summary>
	///  图集素材上传    
	/// </summary>
	public class PicSetShadowUploader : MaterialStyleShadowUploader
	{
		public PicSetShadowUploader(MAccountState accountState, List<MaterialStyleEntity> materialStyles, bool isFirst) :
			base(accountState, materialStyles, isFirst)
		{
			this.MaterialType = MaterialType.PicSet;
			MaterialStyleBusiness = IoC.Get<IPicSetBusiness>();
			TypeName = "图集";
		}
    }
}
