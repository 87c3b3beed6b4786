using Melrorix.Framework.Database;
using Melrorix.Framework;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 创意子链表
    /// </summary>
    public class ExtraideaSubchain : BaseEntity, IEntity
    {
        #region IEntity 成员

        /// <summary>
        /// 创意子链uuid
        /// </summary>
        [Column("Subchainuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }
        /// <summary>
        /// 该子链所属推广创意uuid
        /// </summary>
        public string Extraideauuid { get; set; }
        /// <summary>
        /// 创意子链id
        /// </summary>
        public long SubchainId { get; set; }
        /// <summary>
        /// 创意子链标题
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 推广创意子链名称备份
        /// </summary>
        public string NameBackup { get; set; }
        /// <summary>
        /// 推广创意子链标题列状态
        /// </summary>
        public MelrorixEnum.ColumnState NameTag { get; set; }
        /// <summary>
        /// 创意子链url
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 推广创意子链url备份
        /// </summary>
        public string UrlBackup { get; set; }
        /// <summary>
        /// 推广创意子链Url列状态
        /// </summary>
        public MelrorixEnum.ColumnState UrlTag { get; set; }
        /// <summary>
        /// 创意子链排序
        /// </summary>
        public int Rank { get; set; }
        
        #endregion
    }
}
