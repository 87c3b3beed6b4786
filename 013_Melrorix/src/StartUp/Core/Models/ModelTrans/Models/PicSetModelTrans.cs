/*
 * Converts picture-set entities into PicSetModel and copies one PicSetModel onto another. The
 * three picture slots are wrapped in PicSetPictureItemModel objects built from the entity's
 * pictures. The themes are kept both as a list and as newline-joined text. Model-to-entity
 * conversion is not supported.
 */
using System;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    public class PicSetModelTrans : BaseMaterialStyleTransFactory, IModelTrans
    {
        
        /// <summary>
        /// Both arguments must be PicSetModel instances, or the casts throw.
        /// </summary>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            this.DoCopyModel((PicSetModel)from, (PicSetModel)to);
        }

        /// <summary>
        /// The argument must be a PicSetEntity. Any other type makes the 'as' cast null, and the
        /// base conversion then fails.
        /// </summary>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            var entity = obj as PicSetEntity;
            PicSetModel Models = new PicSetModel();
            Models.Entity = entity;
            this.TransMaterialStyleEntity(Models, entity);

            // Each slot gets a new item model built from the entity's picture, so the three slots
            // are independent objects.
            Models.Pic1 = new PicSetPictureItemModel(entity.Pic1);
            Models.Pic2 = new PicSetPictureItemModel(entity.Pic2);
            Models.Pic3 = new PicSetPictureItemModel(entity.Pic3);

            Models.Themes = entity.Themes;
            // A null theme list gives an empty string; otherwise the themes are joined with CRLF,
            // one per line.
            Models.ThemesText = entity.Themes == null ? string.Empty : string.Join("\r\n", entity.Themes);

            Models.StatusName = RENNOTIA.Bll.ModelService.PicSetValue.StatusStr(entity.Tag, entity.Status);
            Models.ShadowStatusName = RENNOTIA.Bll.ModelService.PicSetValue.StatusStr(entity.ShadowTag, entity.ShadowStatus);
            return Models;
        }

        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new NotSupportedException();
        }


        protected override string GetStatusName(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            return RENNOTIA.Bll.ModelService.PicSetValue.StatusStr(tag, status);
        }

        /// <summary>
        /// Needs from.Entity to be non-null, because the picture items are rebuilt from the source
        /// entity and not from the source model's Pic1 to Pic3.
        /// </summary>
        private void DoCopyModel(PicSetModel from, PicSetModel to)
        {
            base.DoCopyModel(from, to);
            to.Entity = from.Entity;
            // Any edits held only in the source's picture item models are therefore not carried
            // over; the target reflects the entity's pictures.
            to.Pic1 = new PicSetPictureItemModel(from.Entity.Pic1);
            to.Pic2 = new PicSetPictureItemModel(from.Entity.Pic2);
            to.Pic3 = new PicSetPictureItemModel(from.Entity.Pic3);
            to.Themes = to.Themes;
            to.Themes = from.Themes;
            // ThemesText is derived again from the themes instead of copied, using the same rule
            // as in TransEntityToModel.
            to.ThemesText = from.Themes == null ? string.Empty : string.Join("\r\n",from.Themes);
            // The labels are recomputed from the source's tag and status, replacing the values the
            // base copy just wrote.
            to.StatusName = RENNOTIA.Bll.ModelService.PicSetValue.StatusStr(from.Tag, from.Status);
            to.ShadowStatusName = RENNOTIA.Bll.ModelService.PicSetValue.StatusStr(from.ShadowTag, from.ShadowStatus);
        }
    }
}
