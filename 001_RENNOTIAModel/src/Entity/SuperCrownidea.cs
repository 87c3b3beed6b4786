using System;
using System.Collections.Generic;
using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 超级皇冠创意Entity
    /// </summary>
    public class SuperCrownidea : BaseEntity, IEntity, IIsShadowEntity, IMaterialEntity, ICloneable, IPlanGroupMaterialEntity, IDeviceMaterialEntity
    {
        /// <summary>
        /// 26 is the number of PC link ranks: links 1 to 4, activities 5 to 6 and columns 7 to 26.
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 26;
        public static readonly int PC_PIC_COUNT = 1;
        /// <summary>
        /// The copy is made by a JSON round trip, so SubchainList and PicList come back as new
        /// lists with new items. The copy keeps the same UUID and Id.
        /// </summary>
        public object Clone()
        {
            string json = JsonUtils.Serialize(this);
            return JsonUtils.Deserialize<SuperCrownidea>(json);
        }



        //UUID主键
        [Column("Extraideauuid", Key = ColumnKey.Primary)]
        public string UUID { get; set; }
        /// <summary>
        /// Alias of UUID, which is the primary key in column Extraideauuid. Subchain and picture
        /// rows carry this value in their own Extraideauuid.
        /// </summary>
        [Column(IsColumn = false)]
        public string Extraideauuid { get { return UUID; } set { UUID = value; } }
        //id
        [Column("ExtraideaId")]
        public long Id { get; set; }
        /// <summary>
        /// Alias of Id, which is saved in column ExtraideaId.
        /// </summary>
        [Column(IsColumn = false)]
        public long ExtraideaId { get { return Id; } set { Id = value; } }


        //备用
        public string Groupuuid { get; set; }
        /// <summary>
        /// 计划唯一标识
        /// </summary>
        public string Planuuid { get; set; }// 2015-10-19 add
        /// <summary>
        /// 推广计划ID
        /// </summary>
        public long CpcPlanId { get; set; }
        /// <summary>
        /// 推广组ID
        /// </summary>
        public long GroupId { get; set; }
        /// <summary>
        /// 创意名称
        /// </summary>
        [Column(IsColumn = false)]
        public string Name { get; set; }


        /// <summary>
        /// 0 老素材 1 新素材
        /// </summary>
        public short IsNew { get; set; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 本地修改状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }


        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool Pause { get; set; }
        /// <summary>
        /// 暂停操作标志
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// 缓存使用，无实际作用
        /// </summary>
        public bool PauseBackup { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }



        /// <summary>
        /// 设备
        /// </summary>
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        /// <summary>
        /// 创意描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 创意描述操作标志
        /// </summary>
        public MelrorixEnum.ColumnState DescriptionTag { get; set; }
        /// <summary>
        /// 缓存使用，无实际作用
        /// </summary>
        public string DescriptionBackup { get; set; }


        /// <summary>
        /// 是否影子创意
        /// </summary>
        public bool IsShadow { get; set; }
        /// <summary>
        /// 创意状态
        /// </summary>
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 审核不通过原因
        /// </summary>
        public string AuditFailedReason { get; set; }
        /// <summary>
        /// 超级皇冠样式
        /// </summary>
        public SuperCrownideaStyle Style { get; set; }
        /// <summary>
        /// 影子创意
        /// </summary>
        [Column(IsColumn = false)]
        public MelrorixEnum.StatusAll ShadowStatus { get; set; }
        /// <summary>
        /// 推广链接集合
        /// </summary>
        [Column(IsColumn = false)]
        public List<SuperCrownideaSubchain> SubchainList { get; set; }
        /// <summary>
        /// 图片集合
        /// </summary>
        [Column(IsColumn = false)]
        public List<SuperCrownideaPic> PicList { get; set; }
        /// <summary>
        /// 影子创意在线状态
        /// </summary>
        [Column(IsColumn = false)]
        public MelrorixEnum.OnlineType ShadowTag { get; set; }
        /// <summary>
        /// 重复标志
        /// </summary>
        [Column(IsColumn = false)]
        public int RepeatTag { get; set; }
        public SuperCrownidea()
        {
        }
    }
}
