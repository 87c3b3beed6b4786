using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// Extra idea row of the Extraidea table, with its pictures and subchains.
    /// </summary>
    public class Extraidea : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity
    {
        public static readonly int MOBILE_CHAIN_COUNT = 4;
        public static readonly int PC_CHAIN_COUNT = 5;
        public static readonly int PC_PIC_COUNT = 1;
        [Column("Extraideauuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        [Column("ExtraideaId", ColumnKey.None, false, true)]
        public long Id { get; set; }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Extraideauuid { get { return UUID; } set { UUID = value; } }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public long ExtraideaId { get { return Id; } set { Id = value; } }

        public string Planuuid { get; set; }
        public long CpcPlanId { get; set; }
        public string Groupuuid { get; set; }
        public long GroupId { get; set; }
        public short IsNew { get; set; }
        public MelrorixEnum.OnlineType Tag { get; set; }
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        public bool Pause { get; set; }
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        public bool PauseBackup { get; set; }
        public MelrorixEnum.StatusAll SubchainStatus { get; set; }
        public MelrorixEnum.StatusAll PicStatus { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public int DeviceType { get; set; }
        public int Validity { get; set; }
        public MelrorixEnum.StatusAll ShadowPicStatus { get; set; }
        public MelrorixEnum.StatusAll ShadowSubchainStatus { get; set; }
        public string SubchainAuditFailedReason { get; set; }
        public string PicAuditFailedReason { get; set; }
        public MelrorixEnum.OnlineType ShadowTag { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public List<ExtraideaPic> PicList { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public List<ExtraideaSubchain> SubchainList { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Name { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.StatusAll Status { get; set; }

    }
}
