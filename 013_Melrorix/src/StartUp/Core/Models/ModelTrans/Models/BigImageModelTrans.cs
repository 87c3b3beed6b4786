/*
 * Converts big-image entities into BigImageModel and copies one BigImageModel onto another. The
 * common fields come from the base class. This converter adds the name, picture, visit URL and
 * themes. Conversion back to an entity is not supported.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.BigImage;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    public class BigImageModelTrans : BaseMaterialStyleTransFactory, IModelTrans
    {

        /// <summary>
        /// Both arguments must really be BigImageModel instances; otherwise the casts throw
        /// InvalidCastException.
        /// </summary>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            this.DoCopyModel((BigImageModel)from, (BigImageModel)to);
        }


        /// <summary>
        /// The argument must be a BigImageEntity. The 'as' cast gives null for any other type, and
        /// the base conversion then fails on its first member access.
        /// </summary>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            var entity = obj as BigImageEntity;
            BigImageModel model = new BigImageModel();
            model.Entity = entity;
            this.TransMaterialStyleEntity(model, entity);

            model.Name = entity.Name;
            model.BigPic = entity.BigPic;
            model.PicVisitUrl = entity.PicVisitUrl;
            model.Themes = entity.Themes;
            // Null themes become an empty string; otherwise the themes are joined one per line.
            // For example, themes ["a","b"] give "a\r\nb".
            model.ThemesText = entity.Themes == null ? string.Empty : string.Join("\r\n", entity.Themes);
            // Both status labels are computed again directly from the entity's own tag and status
            // pairs.
            model.StatusName = RENNOTIA.Bll.ModelService.BigImageValue.StatusStr(entity.Tag, entity.Status);
            model.ShadowStatusName = RENNOTIA.Bll.ModelService.BigImageValue.StatusStr(entity.ShadowTag, entity.ShadowStatus);
            return model;
        }

        /// <summary>
        /// Only entity-to-model conversion is provided; calling this always throws
        /// NotSupportedException.
        /// </summary>
        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new System.NotSupportedException();
        }


        protected override string GetStatusName(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            return RENNOTIA.Bll.ModelService.BigImageValue.StatusStr(tag, status);
        }

        private void DoCopyModel(BigImageModel from, BigImageModel to)
        {
            base.DoCopyModel(from, to);
            // The entity reference is shared, so both models then refer to the same
            // BigImageEntity.
            to.Entity = from.Entity;
            to.Name = from.Name;
            to.BigPic = from.BigPic;
            to.PicVisitUrl = from.PicVisitUrl;
            to.Themes = from.Themes;
            to.ThemesText = from.ThemesText;
        }
    }
}
