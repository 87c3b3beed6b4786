/*
 * Converts picture-text entities into PicTextModel and copies one PicTextModel onto another. After
 * the common fields, the three pictures are wrapped in new PicTextPictureItemModel objects. Both
 * status labels come from PicTextValue. No themes are handled here, and model-to-entity conversion
 * is not supported.
 */
using System;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    public class PicTextModelTrans : BaseMaterialStyleTransFactory, IModelTrans
    {
        
        /// <summary>
        /// Both arguments must be PicTextModel instances, or the casts throw InvalidCastException.
        /// </summary>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            this.DoCopyModel((PicTextModel)from, (PicTextModel)to);
        }

        /// <summary>
        /// The argument must be a PicTextEntity. The 'as' cast yields null otherwise, and the first
        /// member access in the base conversion fails.
        /// </summary>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            var entity = obj as PicTextEntity;
            PicTextModel Models = new PicTextModel();
            Models.Entity = entity;
            this.TransMaterialStyleEntity(Models, entity);

            // Each slot is wrapped in its own new item model built from the matching entity
            // picture.
            Models.Pic1 = new PicTextPictureItemModel(entity.Pic1);
            Models.Pic2 = new PicTextPictureItemModel(entity.Pic2);
            Models.Pic3 = new PicTextPictureItemModel(entity.Pic3);

            // Both labels are recomputed from the entity's own tag and status fields with the
            // picture-text helper.
            Models.StatusName = RENNOTIA.Bll.ModelService.PicTextValue.StatusStr(entity.Tag, entity.Status);
            Models.ShadowStatusName = RENNOTIA.Bll.ModelService.PicTextValue.StatusStr(entity.ShadowTag, entity.ShadowStatus);
            return Models;
        }

        /// <summary>
        /// Conversion back to an entity is not offered; this always throws NotSupportedException.
        /// </summary>
        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new NotSupportedException();
        }

        protected override string GetStatusName(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            return RENNOTIA.Bll.ModelService.PicTextValue.StatusStr(tag, status);
        }

        /// <summary>
        /// The pictures are rebuilt from from.Entity, so the source entity must not be null. The
        /// target's slots then match the entity and not the source's item models.
        /// </summary>
        private void DoCopyModel(PicTextModel from, PicTextModel to)
        {
            base.DoCopyModel(from, to);
            to.Entity = from.Entity;
            to.Pic1 = new PicTextPictureItemModel(from.Entity.Pic1);
            to.Pic2 = new PicTextPictureItemModel(from.Entity.Pic2);
            to.Pic3 = new PicTextPictureItemModel(from.Entity.Pic3);
            // The status labels are derived again from the source's tag and status, overwriting
            // the ones the base copy wrote.
            to.StatusName = RENNOTIA.Bll.ModelService.PicTextValue.StatusStr(from.Tag, from.Status);
            to.ShadowStatusName = RENNOTIA.Bll.ModelService.PicTextValue.StatusStr(from.ShadowTag, from.ShadowStatus);
        }
    }
}
