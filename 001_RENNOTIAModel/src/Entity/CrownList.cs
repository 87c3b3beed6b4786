using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// CrownList row of the CrownList table, with its subchains.
    /// </summary>
    public class CrownList : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity, IDeviceMaterialEntity, IIsShadowEntity, IMaterialStyleEntity
    {
        public static readonly int MOBILE_MIN_NEED_COL_COUNT = 2;
        public static readonly int MOBILE_MIN_NEED_ROW_COUNT = 2;
        [Column("Extraideauuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        [Column("ExtraideaId", ColumnKey.None, false, true)]
        public long Id { get; set; }

        public bool Pause { get; set; }
        public bool PauseBackup { get; set; }
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        public string Planuuid { get; set; }
        public string Groupuuid { get; set; }
        public long CpcPlanId { get; set; }
        public long GroupId { get; set; }
        public MelrorixEnum.OnlineType Tag { get; set; }
        public int RepeatTag { get; set; }
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }
        public bool IsShadow { get; set; }
        public short IsNew { get; set; }
        public string AuditFailedReason { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public List<CrownListSubchain> SubchainList { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MaterialStyleContent.ListComponentContent ContentComponent { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Content { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.ColumnState ContentTag { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.MaterialType MaterialType { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public IEnumerable<MaterialStyleGrp> MaterialStyleGrpList { get; set; }
        public MelrorixEnum.ColumnState MaterialStyleGrpTag { get; set; }
        public string MaterialStyleGrpBackup { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public bool HasShadow { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.StatusAll ShadowStatus { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Name { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int RowCount { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int ColCount { get; set; }

        /// <summary>
        /// Content is the JSON of ContentComponent (the form the uploader sends); empty content leaves it as it was.
        /// </summary>
        public void TransFromContent()
        {
            if (string.IsNullOrEmpty(Content))
            {
                return;
            }
            ContentComponent = JsonUtils.Deserialize<MaterialStyleContent.ListComponentContent>(Content);
        }

        public void TransToContent()
        {
            Content = JsonUtils.Serialize(ContentComponent);
        }
    }
}
