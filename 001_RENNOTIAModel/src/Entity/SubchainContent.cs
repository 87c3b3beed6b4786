/*
 * Holds the subchain name and url rows read from a nameUrlList JSON array.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Model.Entity.MaterialStyleContent
{
    public class SubchainContent
    {
        //子链内容列表 子链名/子链URL
        [JsonProperty("nameUrlList")]
        public IEnumerable<SubchainItem> ComponentRowList;
    }
}
