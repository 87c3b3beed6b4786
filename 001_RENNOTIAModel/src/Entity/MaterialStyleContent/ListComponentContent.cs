/*
 * Maps the JSON array "listComponentRowList" onto the field ComponentRowList for Newtonsoft.Json.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Model.Entity.MaterialStyleContent
{
    public class ListComponentContent : IContentComponent
    {
        [JsonProperty("listComponentRowList")]
        public IEnumerable<ListComponentItem> ComponentRowList;
    }
}
