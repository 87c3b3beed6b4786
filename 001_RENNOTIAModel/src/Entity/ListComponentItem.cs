/*
 * Holds one row of a list component in JSON form: six numbered columns, each a display name with
 * its url, mapped to camelCase keys by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Model.Entity
{
    public class ListComponentItem
    {
        /// <summary>
        /// Unlike CommonKeyItem these columns carry no id; keys absent from the JSON leave the
        /// matching property null.
        /// </summary>
        [JsonProperty("col1Name")]
        public string Col1Name { get; set; }
        [JsonProperty("col1Url")]
        public string Col1Url { get; set; }
        [JsonProperty("col2Name")]
        public string Col2Name { get; set; }
        [JsonProperty("col2Url")]
        public string Col2Url { get; set; }
        [JsonProperty("col3Name")]
        public string Col3Name { get; set; }
        [JsonProperty("col3Url")]
        public string Col3Url { get; set; }
        [JsonProperty("col4Name")]
        public string Col4Name { get; set; }
        [JsonProperty("col4Url")]
        public string Col4Url { get; set; }
        [JsonProperty("col5Name")]
        public string Col5Name { get; set; }
        [JsonProperty("col5Url")]
        public string Col5Url { get; set; }
        [JsonProperty("col6Name")]
        public string Col6Name { get; set; }
        [JsonProperty("col6Url")]
        public string Col6Url { get; set; }
    }
}
