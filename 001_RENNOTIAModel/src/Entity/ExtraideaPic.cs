using System;
using System.Collections.Generic;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// Picture of an extra idea (ExtraideaPic table).
    /// </summary>
    public class ExtraideaPic : BaseEntity, IEntity
    {
        [Column("Picuuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }

        public string Pic { get; set; }
        public string PicBackup { get; set; }
        public MelrorixEnum.ColumnState PicTag { get; set; }
        public string PicUrl { get; set; }
        public string PicUrlBackup { get; set; }
        public MelrorixEnum.ColumnState PicUrlTag { get; set; }
        public string PicCdnUrl { get; set; }
        public string Extraideauuid { get; set; }
        public long PicId { get; set; }

    }
}
