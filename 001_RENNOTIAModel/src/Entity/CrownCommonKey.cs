using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// CrownCommonKey row of the CrownCommonKey table, with its subchains and pictures.
    /// </summary>
    public class CrownCommonKey : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity, IDeviceMaterialEntity, IIsShadowEntity, IMaterialStyleEntity
    {
        public static readonly int MOBILE_CHAIN_COUNT = 4;
        public static readonly int MOBILE_PIC_COUNT = 1;
        public static readonly int PC_CHAIN_COUNT = 26;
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
        public List<CrownCommonKeySubchain> SubchainList { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MaterialStyleContent.CommonKeyContent ContentComponent { get; set; }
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
        public List<CrownCommonKeyPic> PicList { get; set; }

        /// <summary>
        /// Content is the JSON of ContentComponent (the form the uploader sends); empty content leaves it as it was.
        /// </summary>
        public void TransFromContent()
        {
            if (string.IsNullOrEmpty(Content))
            {
                return;
            }
            ContentComponent = JsonUtils.Deserialize<MaterialStyleContent.CommonKeyContent>(Content);
        }

        public void TransToContent()
        {
            Content = JsonUtils.Serialize(ContentComponent);
        }
    }
}
