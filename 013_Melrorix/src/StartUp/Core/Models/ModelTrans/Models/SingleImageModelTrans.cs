/*
 * Converts single-image entities into SingleImageModel and copies one SingleImageModel onto
 * another. The common fields come from the base class. This converter adds the name, picture,
 * visit URL and themes. Model-to-entity conversion is not supported.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;
using System.Linq;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    public class SingleImageModelTrans : BaseMaterialStyleTransFactory, IModelTrans
    {

        /// <summary>
        /// Both arguments must be SingleImageModel instances, or the casts throw.
        /// </summary>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            this.DoCopyModel((SingleImageModel)from, (SingleImageModel)to);
        }


        /// <summary>
        /// The argument must be a SingleImageEntity. Any other type makes the 'as' cast null, and
        /// the base conversion then fails.
        /// </summary>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            var entity = obj as SingleImageEntity;
            SingleImageModel model = new SingleImageModel();
            model.Entity = entity;
            this.TransMaterialStyleEntity(model, entity);

            model.Name = entity.Name;
            model.BigPic = entity.BigPic;
            model.VisitUrl = entity.VisitUrl;
            // ToList makes the model its own copy of the themes. The entity's Themes must not be
            // null here, because ToList and string.Join are called on it without a null check.
            model.Themes = entity.Themes.ToList();
            // The themes are joined one per line. For example, ["x","y","z"] give "x\r\ny\r\nz".
            model.ThemesText = string.Join("\r\n", entity.Themes);
            model.StatusName = RENNOTIA.Bll.ModelService.SingleImageValue.StatusStr(entity.Tag, entity.Status);
            model.ShadowStatusName = RENNOTIA.Bll.ModelService.SingleImageValue.StatusStr(entity.ShadowTag, entity.ShadowStatus);
            return model;
        }

        /// <summary>
        /// Only entity-to-model conversion is provided; this always throws NotSupportedException.
        /// </summary>
        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new System.NotSupportedException();
        }

        protected override string GetStatusName(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            return RENNOTIA.Bll.ModelService.SingleImageValue.StatusStr(tag, status);
        }

        private void DoCopyModel(SingleImageModel from, SingleImageModel to)
        {
            base.DoCopyModel(from, to);
            to.Entity = from.Entity;
            to.Name = from.Name;
            to.BigPic = from.BigPic;
            to.VisitUrl = from.VisitUrl;
            // The themes list reference is assigned, not rebuilt, so both models then hold the
            // same list.
            to.Themes = from.Themes;
            to.ThemesText = from.ThemesText;
        }
    }
}
