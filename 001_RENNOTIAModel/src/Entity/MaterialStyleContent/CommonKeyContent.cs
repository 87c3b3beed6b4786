/*
 * Serialization target: the JSON array "commonKeyRowList" fills the public field ComponentRowList.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Model.Entity.MaterialStyleContent
{
    public class CommonKeyContent : IContentComponent
    {
        [JsonProperty("commonKeyRowList")]
        public IEnumerable<CommonKeyItem> ComponentRowList;
    }
}
