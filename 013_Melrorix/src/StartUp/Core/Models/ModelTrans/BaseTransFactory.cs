/*
 * Base for converting between material entities and view models. Subclasses supply the per-item
 * conversions. TransEntity fills the fields every material model shares. The two batch methods
 * apply a subclass's per-item conversion to a whole sequence.
 */
using Melrorix.StartUp.Core.Models.Base;
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Models.ModelTrans
{
    public abstract class BaseTransFactory
    {
        public abstract BaseMaterialModel TransEntityToModel(IMaterialEntity obj);
        public abstract IMaterialEntity TransModelToEntity(BaseMaterialModel obj);

        /// <summary>
        /// The pause flag is not copied as a bool; it is turned into a display label through
        /// GetPauseName.
        /// </summary>
        protected void TransEntity(BaseMaterialModel model, IMaterialEntity materialEntity)
        {
            model.UUID = materialEntity.UUID;
            model.Tag = materialEntity.Tag;
            model.Status = materialEntity.Status;
            model.LocalState = materialEntity.LocalState;
            model.PauseName = this.GetPauseName(materialEntity.Pause);
        }

        /// <summary>
        /// A false flag maps to the enabled label "启用" and true maps to the paused label "暂停".
        /// </summary>
        private string GetPauseName(bool pause)
        {
            if (pause == false)
                return "启用";
            else
                return "暂停";
        }

        /// <summary>
        /// Builds the list eagerly, one model per entity and in input order. An empty input gives
        /// an empty list, and a null input throws when the foreach starts.
        /// </summary>
        public IEnumerable<BaseMaterialModel> TransEntitiesToModels(IEnumerable<IMaterialEntity> objs)
        {
            List<BaseMaterialModel> materialEntityModelList = new List<BaseMaterialModel>();
            foreach (var item in objs)
            {
                materialEntityModelList.Add(this.TransEntityToModel(item));
            }
            return materialEntityModelList;
        }
        /// <summary>
        /// Mirrors TransEntitiesToModels in the other direction. It throws on the first item whose
        /// subclass does not support model-to-entity conversion.
        /// </summary>
        public IEnumerable<IMaterialEntity> TransModelsToEntities(IEnumerable<BaseMaterialModel> objs)
        {
            var entityList = new List<IMaterialEntity>();
            foreach (var item in objs)
            {
                entityList.Add(this.TransModelToEntity(item));
            }
            return entityList;
        }
    }
}
