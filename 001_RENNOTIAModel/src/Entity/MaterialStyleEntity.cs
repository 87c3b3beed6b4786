/*
 * Models one promotion style row of the MaterialStyle table, whose style-specific data is kept as
 * a JSON string in Content. Subclasses override TransFromContent to fill typed properties from
 * Content and TransToContent to write them back; the base versions throw, so those calls work only
 * on a subclass that overrides them. Tag, Backup and ColumnState members keep online state and
 * pre-edit values beside editable fields. Clone deep-copies through a serializer round trip, and
 * GetMaterialStyleGrpList rebuilds the audience links from binder models.
 */
using System;
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using System.Collections.Generic;
using RENNOTIA.Model.Model;

namespace RENNOTIA.Model.Entity
{

    /// <summary>
    /// 推广样式实体
    /// </summary>
    [Table("MaterialStyle")]
    [Serializable]
    public class MaterialStyleEntity : BaseEntity, IEntity, IMaterialEntity, IMaterialStyleEntity, IDeviceMaterialEntity, IIsShadowEntity, ICloneable
    {
        /// <summary>
        /// 创意UUID
        /// </summary>
        [Column("UUID", ColumnKey.Unique, true)]
        public string UUID { set; get; }
        /// <summary>
        /// 创意编号
        /// </summary>
        [Column("MaterialId")]
        public long Id { set; get; }
        /// <summary>
        /// 账户编号
        /// </summary>
        public long AccountId { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        /// <summary>
        /// 物料类型(样式类型)
        /// </summary>
        public MelrorixEnum.MaterialType MaterialType { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Json数据
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 内容字段修改tag
        /// </summary>
        public MelrorixEnum.ColumnState ContentTag { get; set; }
        /// <summary>
        /// Content备份
        /// </summary>
        public string ContentBackup { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public int Source { get; set; }

        /// <summary>
        /// 创意MD5
        /// </summary>
        public string MD5 { get; set; }
        /// <summary>
        /// 创意相似MD5
        /// </summary>
        public string MD5Similar { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 审核失败原因
        /// </summary>
        public string AuditFailedReason { get; set; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 本地错误标志
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        /// <summary>
        /// 重复标志
        /// </summary>
        public int RepeatTag { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 创意更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        //报告数据
        /// <summary>
        /// 创意消费
        /// </summary>
        public double RCost { get; set; }
        /// <summary>
        /// 创意点击
        /// </summary>
        public long RClick { get; set; }
        /// <summary>
        /// 暂停
        /// </summary>
        public bool Pause { get; set; }
        /// <summary>
        /// 暂停字段修改tag
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// Pause备份
        /// </summary>
        public bool PauseBackup { get; set; }
        /// <summary>
        /// 是否影子继承的物料
        /// </summary>
        public bool IsShadow { get; set; }
        /// <summary>
        /// 影子状态
        /// </summary>
        [Column(IsColumn = false)]
        public MelrorixEnum.StatusAll ShadowStatus { get; set; }
        /// <summary>
        /// 是否有影子
        /// </summary>
        [Column(IsColumn = false)]
        public bool HasShadow { get; set; }

        /// <summary>
        /// 创意达到的展现量
        /// </summary>
        public long RImpression { get; set; }
        /// <summary>
        /// 推广样式受众关联 修改前备份
        /// </summary>
        public string MaterialStyleGrpBackup { get; set; }
        /// <summary>
        /// 受众修改tag
        /// </summary>
        public MelrorixEnum.ColumnState MaterialStyleGrpTag { get; set; }
        /// <summary>
        /// 推广样式受众关联
        /// </summary>
        [Column(IsColumn = false)]
        public IEnumerable<MaterialStyleGrp> MaterialStyleGrpList { get; set; }

        /// <summary>
        /// 影子在线Tag
        /// </summary>
        [Column(IsColumn = false)]
        public MelrorixEnum.OnlineType ShadowTag { get; set; }

        /// <summary>
        /// 深拷贝副本
        /// </summary>
        public object Clone()
        {
            // The copy is made by writing this object to an in-memory stream and reading it back,
            // so the result is a new object graph built from the serialized data; the stream is
            // disposed when the block ends.
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                // The serializer is built for the runtime type, so cloning a subclass such as
                // PicTextEntity writes and reads that subclass rather than only the base type.
                var serializer = new System.Runtime.Serialization.DataContractSerializer(GetType());
                serializer.WriteObject(memoryStream, this);
                // Rewinding is required: after WriteObject the position sits at the end of the
                // stream, and ReadObject would have nothing to read.
                memoryStream.Position = 0;
                return serializer.ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// The base version throws NotSupportedException; a subclass must override it to serialize
        /// its typed properties into Content.
        /// </summary>
        public virtual void TransToContent()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// By default the DTO content is the stored Content string unchanged, null included;
        /// subclasses override this to reshape it.
        /// </summary>
        public virtual string TransToDTOContent()
        {
            return Content;
        }

        /// <summary>
        /// The base version throws; a subclass overrides it to parse Content into its typed
        /// properties before they are read.
        /// </summary>
        public virtual void TransFromContent()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Replaces MaterialStyleGrpList with one link per binder. For example, two binders give
        /// two links that share this style's UUID, DeviceType, MaterialType, CreateTime and Tag but
        /// take each binder's Level, Id and UUID as target. Values are copied at call time, so set
        /// those fields first; each link's own UUID and Id keep their defaults.
        /// </summary>
        public void GetMaterialStyleGrpList(IEnumerable<BinderModel> binders = null)
        {
            // A null or empty binders argument leaves an empty list, never null; a binder listed
            // twice yields two identical links.
            List<MaterialStyleGrp> list = new List<MaterialStyleGrp>();
            if (binders != null)
            {
                foreach (var item in binders)
                {
                    var materialStyleGrp = new MaterialStyleGrp() 
                    { 
                        Level = item.Level, 
                        TargetId = item.Id, 
                        TargetUUID = item.UUID, 
                        MaterialUUID = this.UUID, 
                        DeviceType = this.DeviceType, 
                        MaterialType = this.MaterialType, 
                        CreateTime = this.CreateTime, 
                        Tag = Tag 
                    };
                    list.Add(materialStyleGrp);
                }
            }
            MaterialStyleGrpList = list;
        }
    }
}
