namespace Melrorix.StartUp.Core.Models.Base
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using Caliburn.Micro;

    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;

    /// <summary>
    /// The base material style model.
    /// </summary>
    public class BaseMaterialStyleModel : BaseMaterialModel
    {
        #region Fields

        /// <summary>
        /// The material style.
        /// </summary>
        private MaterialStyleEntity _materialStyle;

        /// <summary>
        /// The device type name.
        /// </summary>
        private string deviceTypeName;

        /// <summary>
        /// The device type.
        /// </summary>
        private DeviceType deviceType;

        /// <summary>
        /// The material type name.
        /// </summary>
        private string materialTypeName;

        /// <summary>
        /// The material type.
        /// </summary>
        private MaterialType materialType;

        /// <summary>
        /// The bind type name.
        /// </summary>
        private string bindTypeName;

        /// <summary>
        /// The shadow tag.
        /// </summary>
        private OnlineType shadowTag;

        /// <summary>
        /// The is grp editable.
        /// </summary>
        private Visibility isGrpEditable;

        /// <summary>
        /// The audit failed reason.
        /// </summary>
        private string auditFailedReason;

        /// <summary>
        /// The shadow status name.
        /// </summary>
        private string shadowStatusName;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether is shadow delete.
        /// </summary>
        public Visibility IsShadowDelete
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether is grp editable.
        /// </summary>
        public Visibility IsGrpEditable
        {
            get
            {
                return this.isGrpEditable;
            }

            set
            {
                this.isGrpEditable = value;
                this.NotifyOfPropertyChange(() => this.IsGrpEditable);
            }
        }

        /// <summary>
        /// Gets or sets tag.
        /// </summary>
        public override OnlineType Tag
        {
            get
            {
                return base.Tag;
            }

            set
            {
                base.Tag =  value;
                this.IsUpdate = base.Tag == OnlineType.Update || this.shadowTag == OnlineType.Delete ? Visibility.Visible : Visibility.Collapsed;
                this.NotifyOfPropertyChange(() => this.IsUpdate);
            }
        }

        public StatusAll ShadowStatus { get; set; }

        /// <summary>
        /// Gets or sets the shadow tag.
        /// </summary>
        public OnlineType ShadowTag
        {
            get
            {
                return this.shadowTag;
            }

            set
            {
                this.shadowTag = value;
                this.IsShadowDelete = this.shadowTag == OnlineType.Delete ? Visibility.Visible : Visibility.Collapsed;

                this.IsUpdate = base.Tag == OnlineType.Update || this.shadowTag == OnlineType.Delete ? Visibility.Visible : Visibility.Collapsed;
                this.NotifyOfPropertyChange(() => this.IsShadowDelete);
                this.NotifyOfPropertyChange(() => this.ShadowTag);

                this.NotifyOfPropertyChange(() => this.IsUpdate);
                this.NotifyOfPropertyChange(() => this.Tag);
            }
        }

        /// <summary>
        /// Gets or sets the shadow status name.
        /// </summary>
        public string ShadowStatusName
        {
            get
            {
                return this.shadowStatusName;
            }

            set
            {
                this.shadowStatusName = value;
                this.NotifyOfPropertyChange(() => this.ShadowStatusName);
            }
        }

        /// <summary>
        /// Gets or sets the audit failed reason.
        /// </summary>
        public string AuditFailedReason
        {
            get
            {
                return this.auditFailedReason;
            }

            set
            {
                this.auditFailedReason = value;
                this.NotifyOfPropertyChange(() => this.AuditFailedReason);
            }
        }

        /// <summary>
        /// Gets or sets the device type.
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }

            set
            {
                this.deviceType = value;
                this.NotifyOfPropertyChange(() => this.DeviceType);
            }
        }

        /// <summary>
        /// Gets or sets the device type name.
        /// </summary>
        public string DeviceTypeName
        {
            get
            {
                return this.deviceTypeName;
            }

            set
            {
                this.deviceTypeName = value;
                this.NotifyOfPropertyChange(() => this.DeviceTypeName);
            }
        }

        /// <summary>
        /// Gets or sets the bind level.
        /// </summary>
        public MaterialStyleGrpLevel BindLevel { get; set; }

        /// <summary>
        /// Gets or sets the material type.
        /// </summary>
        public MaterialType MaterialType
        {
            get
            {
                return this.materialType;
            }

            set
            {
                this.materialType = value;
                this.NotifyOfPropertyChange(() => this.MaterialType);
            }
        }

        /// <summary>
        /// Gets or sets the material type name.
        /// </summary>
        public string MaterialTypeName
        {
            get
            {
                return this.materialTypeName;
            }

            set
            {
                this.materialTypeName = value;
                this.NotifyOfPropertyChange(() => this.MaterialTypeName);
            }
        }

        /// <summary>
        /// Gets or sets the bind count.
        /// </summary>
        public int BindCount { get; set; }

        /// <summary>
        /// Gets or sets the bind type name.
        /// </summary>
        public string BindTypeName
        {
            get
            {
                return this.bindTypeName;
            }

            set
            {
                this.bindTypeName = value;
                this.NotifyOfPropertyChange(() => this.BindTypeName);
            }
        }

        public bool IsShadow { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// The init model.
        /// </summary>
        /// <param name="materialStyle">
        /// The material style.
        /// </param>
        protected virtual void InitModel(MaterialStyleEntity materialStyle)
        {
            this._materialStyle = materialStyle;
            base.InitModel(this._materialStyle);
            this.ShadowTag = this._materialStyle.ShadowTag;
            this.ShadowStatus = this._materialStyle.ShadowStatus;
            this.DeviceType = _materialStyle.DeviceType;
            this.DeviceTypeName = this.GetDeviceTypeName(this.DeviceType);
            this.AuditFailedReason = _materialStyle.AuditFailedReason;
            this.MaterialType = _materialStyle.MaterialType;
            this.MaterialTypeName = this.GetMaterialTypeName(this.MaterialType);
            this.BindTypeName = this.GetBindTypeName(this._materialStyle.MaterialStyleGrpList);
            this.IsShadow = this._materialStyle.IsShadow;
            this.IsGrpEditable = Visibility.Visible;
        }

        /// <summary>
        /// The get device type name.
        /// </summary>
        /// <param name="deviceType">
        /// The device type.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        protected string GetDeviceTypeName(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Pc:
                    return "计算机";
                case DeviceType.Mobile:
                    return "移动设备";
            }

            return string.Empty;
        }

        /// <summary>
        /// The get material type name.
        /// </summary>
        /// <param name="materialType">
        /// The material type.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        protected string GetMaterialTypeName(MaterialType materialType)
        {
            switch (materialType)
            {
                case MaterialType.TextSublink:
                case MaterialType.InsuranceSublink:
                    return "短子链";
                case MaterialType.MobileSublink:
                case MaterialType.TaobaoSublink:
                    return "长子链";
                default:
                    return Materials.GetMaterial(materialType).TypeChName;
            }
        }

        /// <summary>
        /// The get bind type name.
        /// </summary>
        /// <param name="grpList">
        /// The grp list.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        protected string GetBindTypeName(IEnumerable<MaterialStyleGrp> grpList)
        {
            if (grpList == null || !grpList.Any())
            {
                return string.Empty;
            }

            this.BindLevel = grpList.First().Level;
            this.BindCount = grpList.Count();
            if (this.BindLevel == MaterialStyleGrpLevel.Account)
            {
                return "账户";
            }

            if (this.BindLevel == MaterialStyleGrpLevel.Plan)
            {
                return this.BindCount + "个计划";
            }

            if (this.BindLevel == MaterialStyleGrpLevel.Group)
            {
                return this.BindCount + "个推广组";
            }

            return string.Empty;
        }

        #endregion
    }
}
