/*
 * Stores one picture record for an extra idea, keyed by Picuuid and linked through Extraideauuid
 * and PicId. The picture and its URL are each kept three ways: the current value, a backup value
 * and a ColumnState tag. A CDN URL and a picture type are stored with them.
 */
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.Entity
{
    public class CrownCommonKeyPic : BaseEntity,IEntity
    {
        /// <summary>
        /// key
        /// </summary>
        [Column("Picuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        public string Extraideauuid
        {
            get;
            set;
        }
        public long PicId
        {
            get;
            set;
        }

        /// <summary>
        /// 账户编辑图
        /// </summary>
        public string Pic
        {
            get;
            set;
        }

        /// <summary>
        /// 备份图
        /// </summary>
        public string PicBackup
        {
            get;
            set;
        }
        /// <summary>
        /// This tag goes with the Pic and PicBackup pair above it, and PicUrlTag goes with the two
        /// URL fields in the same way.
        /// </summary>
        public ColumnState PicTag
        {
            get;
            set;
        }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string PicUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 图片地址备份
        /// </summary>
        public string PicUrlBackup
        {
            get;
            set;
        }
        public ColumnState PicUrlTag
        {
            get;
            set;
        }

        public string PicCdnUrl
        {
            get;
            set;
        }

        public CrownCommonKeyPicType PicType
        {
            get;
            set;
        }
    }
}
