/*
 * Carries one keyed item as read from or written to JSON: a title, one picture given by id, url
 * and visit url, and eight numbered columns that each hold an id, a name and a url.
 * Newtonsoft.Json matches the camelCase keys through the JsonProperty attributes, so renaming a C#
 * property leaves the wire format unchanged.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Model.Entity
{
    public class CommonKeyItem
    {
        /// <summary>
        /// The JsonProperty keys, not the property names, must match the JSON, so changing a key
        /// here stops data stored under the old key from being read into this property.
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("picId")]
        public long PicId { get; set; }
        [JsonProperty("picUrl")]
        public string PicUrl { get; set; }
        [JsonProperty("picVisitUrl")]
        public string PicVisitUrl { get; set; }
        /// <summary>
        /// Columns 1 to 8 all follow this pattern; when a key is absent from the JSON the id stays
        /// 0 because it is a long, and the name and url stay null.
        /// </summary>
        [JsonProperty("col1Id")]
        public long Col1Id { get; set; }
        [JsonProperty("col1Name")]
        public string Col1Name { get; set; }
        [JsonProperty("col1Url")]
        public string Col1Url { get; set; }
        [JsonProperty("col2Id")]
        public long Col2Id { get; set; }
        [JsonProperty("col2Name")]
        public string Col2Name { get; set; }
        [JsonProperty("col2Url")]
        public string Col2Url { get; set; }
        [JsonProperty("col3Id")]
        public long Col3Id { get; set; }
        [JsonProperty("col3Name")]
        public string Col3Name { get; set; }
        [JsonProperty("col3Url")]
        public string Col3Url { get; set; }
        [JsonProperty("col4Id")]
        public long Col4Id { get; set; }
        [JsonProperty("col4Name")]
        public string Col4Name { get; set; }
        [JsonProperty("col4Url")]
        public string Col4Url { get; set; }
        [JsonProperty("col5Id")]
        public long Col5Id { get; set; }
        [JsonProperty("col5Name")]
        public string Col5Name { get; set; }
        [JsonProperty("col5Url")]
        public string Col5Url { get; set; }
        [JsonProperty("col6Id")]
        public long Col6Id { get; set; }
        [JsonProperty("col6Name")]
        public string Col6Name { get; set; }
        [JsonProperty("col6Url")]
        public string Col6Url { get; set; }
        [JsonProperty("col7Id")]
        public long Col7Id { get; set; }
        [JsonProperty("col7Name")]
        public string Col7Name { get; set; }
        [JsonProperty("col7Url")]
        public string Col7Url { get; set; }
        [JsonProperty("col8Id")]
        public long Col8Id { get; set; }
        [JsonProperty("col8Name")]
        public string Col8Name { get; set; }
        [JsonProperty("col8Url")]
        public string Col8Url { get; set; }
    }
}
