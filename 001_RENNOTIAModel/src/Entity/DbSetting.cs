using System;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// The one settings row of a local database: when it last took changes, which plans a download
    /// took, and whether increments have been merged.
    /// </summary>
    public class DbSetting : BaseEntity, IEntity
    {
        [Column("UUID", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        public DateTime? LastChangeTime { get; set; }

        public string PlanIds { get; set; }

        public string DownloadString { get; set; }

        public bool IsMerged { get; set; }

        /// <summary>
        /// PlanIds is a JSON array of plan IDs.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public long[] PlanIdList
        {
            get { return string.IsNullOrEmpty(PlanIds) ? null : MyJson.Deserialize<long[]>(PlanIds); }
            set { PlanIds = MyJson.SerializeObject(value); }
        }
    }
}
