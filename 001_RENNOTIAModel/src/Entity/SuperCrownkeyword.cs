using System;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 超级皇冠关键词
    /// </summary>
    public class SuperCrownkeyword : BaseEntity, IEntity, ICloneable, IMaterialEntity, IPlanGroupMaterialEntity, IDeviceMaterialEntity
    {
        /// <summary>
        /// 26 is the number of PC link ranks: links 1 to 4, activities 5 to 6 and columns 7 to 26.
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 26;
        public static readonly int PC_PIC_COUNT = 1;

        /// <summary>
        /// The copy is made by a JSON round trip, so it is a new object that keeps the same UUID
        /// and Id as the original.
        /// </summary>
        public object Clone()
        {
            string json = JsonUtils.Serialize(this);
            return JsonUtils.Deserialize<SuperCrownkeyword>(json);
        }


        [Column("Keyworduuid", Key = ColumnKey.Primary)]
        public string UUID { get; set; }
        /// <summary>
        /// Alias of UUID, which is the primary key in column Keyworduuid.
        /// </summary>
        [Column(IsColumn = false)]
        public string Keyworduuid { get { return UUID; } set { UUID = value; } }
        [Column("KeywordId")]
        public long Id { get; set; }
        /// <summary>
        /// Alias of Id, which is saved in column KeywordId.
        /// </summary>
        [Column(IsColumn = false)]
        public long KeywordId { get { return Id; } set { Id = value; } }

        //备用 泄漏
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
        /// The attribute above the summary still applies to Name, so the keyword text is saved in
        /// column Cpc.
        /// </summary>
        [Column("Cpc")]
        /// <summary>
        /// 关键词名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Cpc has no column of its own. It reads and writes Name, so writing either one changes
        /// the keyword text.
        /// </summary>
        [Column(IsColumn = false)]
        public string Cpc { get { return Name; } set { Name = value; } }

        /// <summary>
        /// 0老素材 1新素材
        /// </summary>
        public short IsNew { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        /// <summary>
        /// 是否在线
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 备用
        /// </summary>
        public MelrorixEnum.OnlineType TagBackup { get; set; }
        /// <summary>
        /// 本地修改状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }

        /// <summary>
        /// 出价价格
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 出价操作标志 
        /// </summary>
        public MelrorixEnum.ColumnState PriceTag { get; set; }
        /// <summary>
        /// 出价缓存使用 
        /// </summary>
        public double PriceBackup { get; set; }

        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool Pause { get; set; }
        /// <summary>
        /// 暂停操作标志
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// 暂停缓存使用
        /// </summary>
        public bool PauseBackup { get; set; }


        /// <summary>
        /// 是否展示
        /// </summary>
        public bool IsShow { get; set; }
        /// <summary>
        /// 创意质量分
        /// </summary>
        public long CpcQuality { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 关键词状态
        /// </summary>
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 不显示原因
        /// </summary>
        public string NotShowReason { get; set; }
        /// <summary>
        /// 审核不通过原因
        /// </summary>
        public string AuditFailedReason { get; set; }
        /// <summary>
        /// 重复标志
        /// </summary>
        public int RepeatTag { get; set; }
        public SuperCrownkeyword()
        {
        }
    }
}
