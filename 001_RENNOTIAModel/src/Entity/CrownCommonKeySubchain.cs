using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// One subchain of a CrownCommonKey (CrownCommonKeySubchain table).
    /// </summary>
    public class CrownCommonKeySubchain : BaseEntity, IEntity
    {
        [Column("Subchainuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        public long SubchainId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public CrownCommonKeySubchainRank Rank { get; set; }
        public string Extraideauuid { get; set; }
        public string UrlBackup { get; set; }
        public string NameBackup { get; set; }
        public MelrorixEnum.ColumnState UrlTag { get; set; }
        public MelrorixEnum.ColumnState NameTag { get; set; }

    }
}
