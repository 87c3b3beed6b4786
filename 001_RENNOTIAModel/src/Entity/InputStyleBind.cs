using Melrorix.Framework;
using Melrorix.Framework.Database;

using System.Xml.Serialization;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// InputStyleBind
    /// </summary>
    public class InputStyleBind : BaseEntity, IEntity
    {
        #region IEntity 成员

        /// <summary>
        /// UUID is not a column here; the row key is Binduuid.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string UUID
        {
            get;
            set;
        }
        /// <summary>
        /// 绑定关系ID
        /// </summary>
        [Column(null, ColumnKey.None, false,true, Key = ColumnKey.Primary)]
        public string Binduuid
        {
            // Binduuid is the primary key, set through the named Key argument rather than the
            // positional one.
            get;
            set;
        }

        /// <summary>
        /// 绑定关系ID
        /// </summary>
        public long BindId { get; set; }



        /// <summary>
        /// 样式ID
        /// </summary>
        public string Styleuuid { get; set; }

        /// <summary>
        /// 样式ID
        /// </summary>
        public long StyleId { get; set; }

        /// <summary>
        /// planuuid
        /// </summary>
        public string Planuuid { get; set; }

        /// <summary>
        /// planid
        /// </summary>
        public long PlanId { get; set; }

        /// <summary>
        /// groupuuid
        /// </summary>
        public string Groupuuid { get; set; }

        /// <summary>
        /// groupid
        /// </summary>
        public long GroupId { get; set; }
       
        /// <summary>
        /// 样式暂停状态
        /// </summary>		
        public bool Pause { get; set; }

        /// <summary>
        /// 样式暂停状态列状态
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }

        /// <summary>
        /// 样式暂停状态备份
        /// </summary>
        public bool PauseBackup { get; set; }

        /// <summary>
        /// 上线下线状态
        /// </summary>	
        public MelrorixEnum.OnlineType Tag { get; set; }

        #endregion
    }
}
