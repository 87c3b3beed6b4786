using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// One subchain of a CrownList (CrownListSubchain table).
    /// </summary>
    public class CrownListSubchain : BaseEntity, IEntity
    {
        [Column("Subchainuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        public long SubchainId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public CrownListSubchainRank Rank { get; set; }
        public string Extraideauuid { get; set; }
        public string UrlBackup { get; set; }
        public string NameBackup { get; set; }
        public MelrorixEnum.ColumnState UrlTag { get; set; }
        public MelrorixEnum.ColumnState NameTag { get; set; }

        /// <summary>
        /// Row and column (from 1) of the cell; ranks run row by row, six cells to a row.
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int RowIndex
        {
            get { return ((int)Rank - 1) / MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + 1; }
        }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int ColIndex
        {
            get { return ((int)Rank - 1) % MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + 1; }
        }

    }
}
