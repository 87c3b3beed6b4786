/*
 * Converts subchain entities into SubchainModel and copies one SubchainModel onto another. After
 * the common fields, the display name is built from the subchain items' names. IsGroup is then set
 * from the material type. The IsGroup setter in SubchainModel also updates ComposeTypeName and
 * keeps MaterialType consistent. Model-to-entity conversion is not supported.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.Subchain;
using System;
using System.Linq;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    public class SubchainModelTrans : BaseMaterialStyleTransFactory, IModelTrans
    {

        /// <summary>
        /// Both arguments must be SubchainModel instances, or the casts throw InvalidCastException.
        /// </summary>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            this.DoCopyModel((SubchainModel)from, (SubchainModel)to);
        }


        /// <summary>
        /// The argument must be a SubchainEntity with a non-null SubchainItemList; otherwise the
        /// cast or the Select fails.
        /// </summary>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            var entity = obj as SubchainEntity;
            SubchainModel Models = new SubchainModel();
            Models.Entity = entity;
            this.TransMaterialStyleEntity(Models, entity);

            // The item names are joined with single spaces. For example, items named "A" and "B"
            // give "A B", and an empty list gives "".
            Models.Name = string.Join(" ", entity.SubchainItemList.Select(m => m.Name));
            // The Group variants set IsGroup true and the Normal variants set it false. Any other
            // type leaves IsGroup at its default, so ComposeTypeName stays unset.
            switch (Models.MaterialType)
            {
                case MaterialType.LinkChainModeGroup:
                case MaterialType.LinkChainDirectionGroup:
                    Models.IsGroup = true;
                    break;
                case MaterialType.LinkChainModeNormal:
                case MaterialType.LinkChainDirectionNormal:
                    Models.IsGroup = false;
                    break;
            }
            return Models;
        }

        /// <summary>
        /// Conversion back to an entity is not offered; this always throws NotSupportedException.
        /// </summary>
        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new System.NotSupportedException();
        }


        protected override string GetStatusName(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            return RENNOTIA.Bll.ModelService.SubchainValue.StatusStr(tag, status);
        }

        /// <summary>
        /// The base copy runs first so MaterialType is already in place. Setting IsGroup afterwards
        /// then adjusts ComposeTypeName and MaterialType against the copied type.
        /// </summary>
        private void DoCopyModel(SubchainModel from, SubchainModel to)
        {
            base.DoCopyModel(from, to);
            to.Entity = from.Entity;
            to.Name = from.Name;
            to.IsGroup = from.IsGroup;
            to.ShadowStatusName = from.ShadowStatusName;
        }
    }
}
