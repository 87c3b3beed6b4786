/*
 * Refers to one material style group entity by level, numeric id and UUID.
 */
using RENNOTIA.Common;


using Newtonsoft.Json;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.Model
{
    public class BinderModel
    {
        public MaterialStyleGrpLevel Level{ get; set; }
        public long Id { get; set; }
        public string UUID { get; set; }
    }
}
