using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 超级皇冠图片Entity
    /// </summary>
    public class SuperCrownideaPic : BaseEntity, IEntity
    {
        /// <summary>
        /// Primary key, saved in column Picuuid.
        /// </summary>
        [Column("Picuuid", Key = ColumnKey.Primary)]
        public string UUID { get; set; }


        /// <summary>
        /// UUID of the SuperCrownidea that owns this picture.
        /// </summary>
        public string Extraideauuid { get; set; }
        public long PicId { get; set; }
        /// <summary>
        /// 图片类型
        /// </summary>
        public int PicType { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        public string Pic { get; set; }
        /// <summary>
        /// 缓存时候使用，无实际作用
        /// </summary>
        public string PicBackup { get; set; }
        /// <summary>
        /// 图片操作标志
        /// </summary>
        public MelrorixEnum.ColumnState PicTag { get; set; }

        /// <summary>
        /// 图片地扯
        /// </summary>
        public string PicUrl { get; set; }
        /// <summary>
        /// 缓存时候使用，无实际作用
        /// </summary>
        public string PicUrlBackup { get; set; }
        /// <summary>
        /// 图片地址操作标志
        /// </summary>
        public MelrorixEnum.ColumnState PicUrlTag { get; set; }
        //图片cdn地址
        public string PicCdnUrl { get; set; }
        public SuperCrownideaPic()
        {
        }
    }
}
