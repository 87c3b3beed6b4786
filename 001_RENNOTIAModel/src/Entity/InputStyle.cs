using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.Framework.Database;

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// InputStyle
    /// </summary>
    public class InputStyle : BaseEntity, IEntity
    {
        #region IEntity 成员

        /// <summary>
        /// 图片流
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public List<InputStylePic> PicList { get; set; }

        /// <summary>
        /// 样式ID
        /// </summary>
        [Column("Styleuuid", ColumnKey.Primary, false,true)]
        public string UUID { get; set; }

        /// <summary>
        /// 样式ID
        /// </summary>
        public long StyleId { get; set; }

        /// <summary>
        /// 主标题
        /// </summary>
        public string MainTitle { get; set; }

        /// <summary>
        /// 主标题状态
        /// </summary>
        public MelrorixEnum.ColumnState MainTitleTag { get; set; }

        /// <summary>
        /// 主标题备份
        /// </summary>
        public string MainTitleBackup { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        public string SubTitle { get; set; }

        /// <summary>
        /// 副标题状态
        /// </summary>
        public MelrorixEnum.ColumnState SubTitleTag { get; set; }

        /// <summary>
        /// 副标题备份
        /// </summary>
        public string SubTitleBackup { get; set; }
        /// <summary>
        /// 状态
        /// </summary>		
        public MelrorixEnum.StatusAll Status { get; set; }

        /// <summary>
        /// 状态
        /// </summary>		
        public MelrorixEnum.OnlineType Tag { get; set; }

        
        /// <summary>
        /// 本地状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }

        /// <summary>
        /// 是否修改过
        /// </summary>
        public int IsShadow { get; set; }

        /// <summary>
        /// 样式分类下的推广计划数量
        /// </summary>
        public int PlanCount { get; set; }

        /// <summary>
        /// 样式分类下的推广组数量
        /// </summary>
        public int GroupCount { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 样式不能使用的原因
        /// </summary>
        public string AuditFailedReason { get; set; }
        #endregion
    }
}
