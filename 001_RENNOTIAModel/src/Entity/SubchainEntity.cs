/*
 * Subchain material style in the MaterialStyle table, whose link list lives as JSON in the
 * inherited Content. TransToContent wraps SubchainItemList in a SubchainContent and serializes it.
 * TransFromContent parses Content back, rebuilds the list, numbers the items from 101 and sets
 * Name to the item names joined by spaces.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Melrorix.Framework.Database;
namespace RENNOTIA.Model.Entity
{
    [Table("MaterialStyle")]
    public class SubchainEntity : MaterialStyleEntity
    {
        public SubchainEntity() : base()
        {
        }
        [Column(IsColumn = false)]
        public List<SubchainItem> SubchainItemList { get; set; }

        [Column(IsColumn = false)]
        public MaterialStyleContent.SubchainContent ContentComponent { get; set; }

        public override void TransFromContent()
        {
            if (string.IsNullOrEmpty(Content)) return;
            ContentComponent = RENNOTIA.Common.JsonUtils.Deserialize<MaterialStyleContent.SubchainContent>(Content);
            SubchainItemList = ContentComponent.ComponentRowList.ToList();

            // Rank is JsonIgnore, so it is never stored and is renumbered on each load: three
            // items get 101, 102 and 103.
            int rank = 101;
            foreach (var m in SubchainItemList)
            {
                m.Rank = rank++;
            }
            this.Name = string.Join(" ", this.SubchainItemList.Select(m => m.Name));
        }

        public override void TransToContent()
        {
            // A null list leaves Content, ContentComponent and Name untouched.
            if (SubchainItemList == null) return;
            ContentComponent = new MaterialStyleContent.SubchainContent() { ComponentRowList = SubchainItemList, };
            Content = RENNOTIA.Common.JsonUtils.Serialize(ContentComponent);
            this.Name = string.Join(" ", this.SubchainItemList.Select(m => m.Name));
        }
    }

    public class SubchainItem
    {
        //上端序号从101起
        [JsonIgnore]
        public int Rank { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("url")]
        public string URL { get; set; } = "";
    }
}
