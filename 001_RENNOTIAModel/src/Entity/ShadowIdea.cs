/*
 * Row of the IdeaShadow table, mapped by the Melrorix database attributes. It holds an idea's
 * title, descriptions, URLs, states and report figures (cost, clicks, impressions). Only UUID and
 * Id are stored, as the Ideauuid and IdeaID columns. The Ideauuid, IdeaID and Name properties are
 * unmapped aliases that read and write those same values, so setting either side changes both.
 */
using System;
using RENNOTIA.Common;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    [Table("IdeaShadow")]
    public class ShadowIdea : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity
    {
        [Column(Key = ColumnKey.Primary, Name = "Ideauuid")]
        public string UUID { get; set; }
        [Column(IsColumn = false)]
        public string Ideauuid { get { return UUID; } set { UUID = value; } }

        [Column("IdeaID")]
        public long Id { get; set; }
        [Column(IsColumn = false)]
        public long IdeaID { get { return Id; } set { Id = value; } }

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
        /// An attribute placed above a doc comment still applies, so GroupId maps to the GroupID
        /// column.
        /// </summary>
        [Column("GroupID")]
        /// <summary>
        /// 推广组ID
        /// </summary>
        public long GroupId { get; set; }
        /// <summary>
        /// 0老素材 1新素材
        /// </summary>
        public short IsNew { get; set; }
        /// <summary>
        /// 是否在线
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        /// <summary>
        /// Name has no storage of its own: it returns Title, and setting it overwrites Title.
        /// </summary>
        [Column(IsColumn = false)]
        public string Name { get { return Title; } set { Title = value; } }
        public bool Pause { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }
        public string Title { get; set; }
        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string VisitUrl { get; set; }
        public string ShowUrl { get; set; }

        public string AuditFailedReason { get; set; }
        public string MobileVisitUrl { get; set; }
        public string MobileShowUrl { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public double RCost { get; set; }
        public double RCpc { get; set; }
        public long RClick { get; set; }
        public long RImpression { get; set; }
        public double RCtr { get; set; }
        public MelrorixEnum.IdeaPreferenceType Preference { get; set; }
        /// <summary>
        /// Color and RepeatTag are marked as non-columns, so they live only in memory and start at
        /// 0 on a new instance.
        /// </summary>
        [Column(IsColumn = false)]
        public int Color { get; set; }

        [Column(IsColumn = false)]
        public int RepeatTag { get; set; }
        public ShadowIdea()
        {
        }

        /// <summary>
        /// These are static and shared by every instance. The values 26 and 1 match the constants
        /// of the same names in SuperCrownidea and SuperCrownkeyword.
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 26;
        public static readonly int PC_PIC_COUNT = 1;
    }
}
