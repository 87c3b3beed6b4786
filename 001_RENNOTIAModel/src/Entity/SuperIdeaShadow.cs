using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using Melrorix.Framework;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 超级创意实体类
    /// </summary>
    public class ExtraShadowIdea : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity, IDeviceMaterialEntity
    {
        #region IEntity 成员

        [Column("Extraideauuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }
        /// <summary>
        /// Alias of UUID kept for code that uses the raw key name; it is not a stored column, so
        /// the key is written once.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Extraideauuid { get { return UUID; } set { UUID = value; } }
        /// <summary>
        /// 创意ID
        /// </summary>
        [Column("ExtraideaId", ColumnKey.None, false, true)]
        public long Id { get; set; }
        /// <summary>
        /// Alias of Id under the ExtraideaId name; it is not stored, and writing it changes Id.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public long ExtraideaId { get { return Id; } set { Id = value; } }
        /// <summary>
        /// 推广组UUID
        /// </summary>
        public string Groupuuid { get; set; }
        /// <summary>
        /// 推广计划UUID
        /// </summary>
        public string Planuuid { get; set; }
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
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Name { get; set; }
        /// <summary>
        /// 新建推广创意 1是 0否    
        /// </summary>
        public int IsNew { get; set; }
        /// <summary>
        /// 状态（标识上线下线或不提交） 1是 0否  2不提交 
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 本地状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get;  set; }
        /// <summary>
        /// 暂停状态
        /// </summary>
        public bool Pause{ get; set; }
        /// <summary>
        /// 子链状态
        /// </summary>
        public MelrorixEnum.StatusAll SubchainStatus { get; set; }
        /// <summary>
        /// 图片状态
        /// </summary>
        public MelrorixEnum.StatusAll PicStatus { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 终端类型
        /// </summary>
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        /// <summary>
        ///状态
        /// </summary>
        public int Validity { get; set; }

        /// <summary>
        /// 创意子链
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public IList<ExtraShadowIdeaSubchain> SubchainList { get; set; }
        /// <summary>
        /// 创意图片
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public IList<ExtraShadowIdeaPic> PicList { get; set; }

        /// <summary>
        /// 状态
        /// </summary>		
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 重复投放标记
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int RepeatTag { get; set; }
        #endregion
    }

    /// <summary>
    /// 超级创意图片实体类
    /// </summary>
    [Serializable]
    public class ExtraShadowIdeaPic : BaseEntity, IEntity
    {
        #region IEntity 成员

        /// <summary>
        /// This attribute binds to UUID below, because the doc comment in between does not separate
        /// it, which makes Picuuid the primary key.
        /// </summary>
        [Column("Picuuid", ColumnKey.Primary, false, true)]

        /// <summary>
        /// 创意图片uuid
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        /// 图片ID
        /// </summary>
        public virtual long  PicId { get; set; }
      
        /// <summary>
        /// Link back to the owning idea, kept in memory only; the stored link is Extraideauuid.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public virtual ExtraShadowIdea ShadowExtraidea { get; set; }  
        /// <summary>
        /// 图片
        /// </summary>
        public virtual string Pic { get; set; }
        /// <summary>
        /// 图片URL
        /// </summary>
        public virtual string PicUrl { get; set; }
        /// <summary>
        /// 图片CDN的Url地址
        /// </summary>
        public virtual string PicCdnUrl { get; set; }
        /// <summary>
        /// 该图片所属推广创意uuid
        /// </summary>
        public virtual string Extraideauuid { get; set; }   
        #endregion
    }

    /// <summary>
    /// Sublink of a rich ad; ShadowExtraidea and Extraideauuid both point to its owner.
    /// </summary>
    [Serializable]
    public class ExtraShadowIdeaSubchain : BaseEntity, IEntity
    {
        #region IEntity 成员
        /// <summary>
        /// Subchainuuid is the primary key for a sublink row.
        /// </summary>
        [Column("Subchainuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }


        /// <summary>
        /// Back-reference to the owning idea, not stored; only Extraideauuid is written to the
        /// table.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public virtual ExtraShadowIdea ShadowExtraidea { get; set; }       
        /// <summary>
        /// 创意子链id
        /// </summary>
        public virtual long SubchainId { get; set; }

        /// <summary>
        /// 创意子链标题
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// 创意子链url
        /// </summary>
        public virtual string Url { get; set; }


        /// <summary>
        /// 创意子链排序
        /// </summary>
        public virtual int Rank { get; set; }

        /// <summary>
        /// 该子链所属推广创意uuid
        /// </summary>
        public virtual string Extraideauuid { get; set; }
        
        #endregion
    }
}
