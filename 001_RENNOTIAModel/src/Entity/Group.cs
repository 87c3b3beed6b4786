using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// Ad group row of the Group table. NegativeWords and ExactNegativeWords are JSON string columns; the Array members read and write them.
    /// </summary>
    public class Group : BaseEntity, IEntity, IMaterialEntity
    {
        [Column("Groupuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        [Column("GroupID", ColumnKey.None, false, true)]
        public long Id { get; set; }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public long GroupId { get { return Id; } set { Id = value; } }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public long GroupID { get { return Id; } set { Id = value; } }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string Name { get { return GroupName; } set { GroupName = value; } }

        public string Planuuid { get; set; }
        public long CpcPlanId { get; set; }
        public int IsNew { get; set; }
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        public MelrorixEnum.OnlineType Tag { get; set; }
        public int RepeatTag { get; set; }
        public MelrorixEnum.ColumnState GroupNameTag { get; set; }
        public MelrorixEnum.ColumnState MaxPriceTag { get; set; }
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        public MelrorixEnum.ColumnState NegativeWordsTag { get; set; }
        public MelrorixEnum.ColumnState ExactNegativeWordsTag { get; set; }
        public string GroupName { get; set; }
        public double MaxPrice { get; set; }
        public string NegativeWords { get; set; }
        public string ExactNegativeWords { get; set; }
        public MelrorixEnum.StatusAll Status { get; set; }
        public bool Pause { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
        public double RCost { get; set; }
        public double RCpc { get; set; }
        public long RClick { get; set; }
        public long RImpression { get; set; }
        public double RCtr { get; set; }
        public double RAvgRank { get; set; }
        public long RKeyCount { get; set; }
        public long RTs { get; set; }
        public string GroupNameBackup { get; set; }
        public MelrorixEnum.OnlineType TagBackup { get; set; }
        public string NegativeWordsBackup { get; set; }
        public string ExactNegativeWordsBackup { get; set; }
        public double MaxPriceBackup { get; set; }
        public bool PauseBackup { get; set; }
        [Column("localstatecount", ColumnKey.None, false, true)]
        public long LocalStateCount { get; set; }
        [Column("tagcount", ColumnKey.None, false, true)]
        public int TagCount { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string DeepLink { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string DeepLinkBackup { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public MelrorixEnum.ColumnState DeepLinkTag { get; set; }
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public bool IsMerged { get; set; }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string[] NegativeWordsArray
        {
            get { return MyJson.Deserialize<string[]>(NegativeWords); }
            set { NegativeWords = MyJson.SerializeObject(value); }
        }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string[] ExactNegativeWordsArray
        {
            get { return MyJson.Deserialize<string[]>(ExactNegativeWords); }
            set { ExactNegativeWords = MyJson.SerializeObject(value); }
        }

    }
}
