using Melrorix.Framework;
using Melrorix.Framework.Database;
using System.Xml.Serialization;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// InputStylePic
    /// </summary>
    public class InputStylePic : BaseEntity,IEntity
    {
        #region IEntity 成员

        /// <summary>
        /// 图片ID
        /// </summary>
        [Column("Picuuid", ColumnKey.Primary, false,true)]
        public string UUID { get; set; }

        /// <summary>
        /// 样式ID
        /// </summary>
        public string Styleuuid { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Pic { get; set; }

        /// <summary>
        /// 图片备份
        /// </summary>
        public string PicBackup { get; set; }

        /// <summary>
        /// 图片状态
        /// </summary>
        public MelrorixEnum.ColumnState PicTag { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string PicCdnUrl { get; set; }

        #endregion
    }
}
