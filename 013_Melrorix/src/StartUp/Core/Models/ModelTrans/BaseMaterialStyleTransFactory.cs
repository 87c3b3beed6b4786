/*
 * Base for converters that turn material-style entities into bindable view models.
 * TransMaterialStyleEntity first fills the common fields through TransEntity. It then adds the
 * shadow, device, material-type and binding fields. Last, it asks the subclass's GetStatusName for
 * the live and shadow status labels. DoCopyModel copies that same set of common fields, including
 * the labels already computed, from one model to another, and then resets the target's editing
 * markers.
 */
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.BigImage;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.Subchain;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


namespace Melrorix.StartUp.Core.Models.ModelTrans
{
    public abstract class BaseMaterialStyleTransFactory : BaseTransFactory
    {
        /// <summary>
        /// Each subclass answers with its own material's StatusStr helper. A conversion calls this
        /// twice: once with the live tag and status, once with the shadow pair.
        /// </summary>
        protected abstract string GetStatusName(OnlineType tag, StatusAll status);
        /// <summary>
        /// The model must already be created and the entity must not be null, because TransEntity
        /// reads the entity's members before anything else runs.
        /// </summary>
        protected void TransMaterialStyleEntity(BaseMaterialStyleModel model, MaterialStyleEntity materialStyle)
        {
            TransEntity(model, materialStyle);
            model.ShadowTag = materialStyle.ShadowTag;
            model.ShadowStatus = materialStyle.ShadowStatus;
            model.DeviceType = materialStyle.DeviceType;
            model.DeviceTypeName = this.GetDeviceTypeName(materialStyle.DeviceType);
            model.AuditFailedReason = materialStyle.AuditFailedReason;
            model.MaterialType = materialStyle.MaterialType;
            model.MaterialTypeName = this.GetMaterialTypeName(materialStyle.MaterialType);
            // Runs before the status labels are computed, but it touches only the binding fields,
            // so the order between these steps does not matter.
            this.SetBindTypeName(model, materialStyle.MaterialStyleGrpList);
            model.IsShadow = materialStyle.IsShadow;
            model.IsGrpEditable = System.Windows.Visibility.Visible;
            // Must come after TransEntity, because it reads Tag and Status from the model, which
            // TransEntity has just filled from the entity.
            model.StatusName = this.GetStatusName(model.Tag, model.Status);
            model.ShadowStatusName = this.GetStatusName(model.ShadowTag, model.ShadowStatus);
        }

        /// <summary>
        /// Only Computer and Phone have a label; any other device type yields an empty string
        /// rather than an error.
        /// </summary>
        protected string GetDeviceTypeName(DeviceType deviceType)
        {
            if (deviceType == DeviceType.Computer)
                return "计算机";
            else if (deviceType == DeviceType.Phone)
                return "移动设备";
            else
                return "";
        }

        protected string GetMaterialTypeName(MaterialType materialType)
        {
            // The four subchain types fold into two labels. The Direction variants get one label
            // and the Mode variants the other, whether grouped or single.
            switch (materialType)
            {
                case MaterialType.LinkChainDirectionNormal:
                case MaterialType.LinkChainDirectionGroup:
                    return "短子链";
                case MaterialType.LinkChainModeGroup:
                case MaterialType.LinkChainModeNormal:
                    return "长子链";
                default:
                    // Every other material type takes its Chinese type name from the Materials
                    // lookup.
                    return Materials.GetMaterial(materialType).TypeChName;
            }
        }

        /// <summary>
        /// Only the first group's Level decides the bind level, and BindCount is the total number
        /// of groups. For example, three groups at Plan level give BindCount 3 and the label
        /// "3个计划". A null or empty list clears only BindTypeName and leaves BindLevel and BindCount
        /// as they were.
        /// </summary>
        protected void SetBindTypeName(BaseMaterialStyleModel model, IEnumerable<MaterialStyleGrp> grpList)
        {
            if (grpList == null || grpList.Any() == false)
                model.BindTypeName = "";
            else
            {
                var MaterialStyleGrp = grpList.First();
                model.BindLevel = MaterialStyleGrp.Level;
                model.BindCount = grpList.Count();
                // Account level shows a fixed label with no count. Any level other than Account,
                // Plan or Group gives an empty label.
                if (model.BindLevel == MaterialStyleGrpLevel.Account)
                    model.BindTypeName = "账户";
                else if (model.BindLevel == MaterialStyleGrpLevel.Plan)
                    model.BindTypeName = model.BindCount.ToString() + "个计划";
                else if (model.BindLevel == MaterialStyleGrpLevel.Group)
                    model.BindTypeName = model.BindCount.ToString() + "个推广组";
                else
                    model.BindTypeName = "";
            }
        }

        /// <summary>
        /// Copies stored labels instead of recomputing them, so the target shows exactly what the
        /// source showed.
        /// </summary>
        protected void DoCopyModel(BaseMaterialStyleModel from, BaseMaterialStyleModel to)
        {
            to.UUID = from.UUID;
            to.Tag = from.Tag;
            to.Status = from.Status;
            to.LocalState = from.LocalState;
            to.PauseName = from.PauseName;
            to.StatusName = from.StatusName;
            to.IsShadow = from.IsShadow;
            to.ShadowTag = from.ShadowTag;
            to.ShadowStatus = from.ShadowStatus;
            to.ShadowStatusName = from.ShadowStatusName;
            to.DeviceType = from.DeviceType;
            to.DeviceTypeName = from.DeviceTypeName;
            to.AuditFailedReason = from.AuditFailedReason;
            to.MaterialType = from.MaterialType;
            to.MaterialTypeName = from.MaterialTypeName;
            to.BindLevel = from.BindLevel;
            to.BindCount = from.BindCount;
            to.BindTypeName = from.BindTypeName;
            to.IsGrpEditable = from.IsGrpEditable;
            to.IsChecked = from.IsChecked;
            // Called last with its default argument, so the target's row-editing marker is cleared
            // as well as its pause-editing flag.
            to.ClearEditingTag();
        }
    }
}
