/*
 * Holds a count tied to one target UUID at a given material style group level.
 */
using Newtonsoft.Json;
using Melrorix.Framework;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    public class MaterialStyleBindCount : BaseEntity
    {
        public MelrorixEnum.MaterialStyleGrpLevel Level { get; set; }
        public string TargetUUID { get; set; }
        public int Count { get; set; }
    }
}
