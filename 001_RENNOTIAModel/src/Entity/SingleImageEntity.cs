/*
 * Single-image material style kept in the MaterialStyle table. Its picture fields are not columns;
 * they are packed as JSON into the inherited Content string. TransToContent serializes the entity
 * into Content. Because of opt-in serialization, only members carrying JsonProperty are written.
 * TransFromContent reads Content back into the same fields. TransToDTOContent builds a smaller
 * JSON without BigPic or BigPicTag. Both Trans methods set Name to the themes joined by commas
 * when Themes is not null.
 */
using Newtonsoft.Json;
using RENNOTIA.Common;
using Melrorix.Framework.Database;
using System.Collections.Generic;
using System.Linq;


namespace RENNOTIA.Model.Entity
{
    [Table("MaterialStyle")]
    [JsonObject(MemberSerialization.OptIn)]
    public class SingleImageEntity : MaterialStyleEntity
    {
        public SingleImageEntity() : base()
        {
        }

        /// <summary>
        /// Width and Height start at 330. Deserializing builds a new instance, so stored JSON that
        /// lacks width or height gives back 330.
        /// </summary>
        [JsonProperty("width")]
        [Column(IsColumn = false)]
        public int Width { get; set; } = 330;

        [JsonProperty("height")]
        [Column(IsColumn = false)]
        public int Height { get; set; } = 330;

        [JsonProperty("visitUrl")]
        [Column(IsColumn = false)]
        public string VisitUrl { get; set; } = "";


        [JsonProperty("themes")]
        [Column(IsColumn = false)]
        public IEnumerable<string> Themes { get; set; }

        [JsonProperty("bigPicUrl")]
        [Column(IsColumn = false)]
        public string BigPicUrl { get; set; }

        [JsonProperty("bigPic")]
        [Column(IsColumn = false)]
        public string BigPic { get; set; }

        [JsonProperty("smallPicUrl")]
        [Column(IsColumn = false)]
        public string SmallPicUrl { get; set; }

        [JsonProperty("bigPicTag")]
        [Column(IsColumn = false)]
        public MelrorixEnum.ColumnState BigPicTag { get; set; }



        /// <summary>
        /// ContentDTO has no JsonProperty, so it is left out of Content.
        /// </summary>
        [Column(IsColumn = false)]
        public string ContentDTO { get; set; }

        public override void TransFromContent()
        {
            // Null or empty Content leaves every field unchanged, Name included.
            if (string.IsNullOrEmpty(Content)) return;
            // Content is parsed as a whole entity, and the fields below, the stored size among
            // them, are copied onto this one.
            var stored = RENNOTIA.Common.JsonUtils.Deserialize<SingleImageEntity>(Content);

            this.Themes = stored.Themes;
            this.BigPic = stored.BigPic;
            this.BigPicUrl = stored.BigPicUrl;
            this.BigPicTag = stored.BigPicTag;
            this.SmallPicUrl = stored.SmallPicUrl;
            this.VisitUrl = stored.VisitUrl;
            this.Width = stored.Width;
            this.Height = stored.Height;
            // For Themes ["a","b"], Name becomes "a,b". Null Themes leaves Name as it was.
            if (this.Themes!=null)
            {
                this.Name = string.Join(",", this.Themes);
            }
        }

        public override void TransToContent()
        {
            this.Content = RENNOTIA.Common.JsonUtils.Serialize(this);
            if (this.Themes != null)
            {
                this.Name = string.Join(",", this.Themes);
            }
        }

        public override string TransToDTOContent()
        {
            var dto = new { Themes = this.Themes, BigPicUrl = this.BigPicUrl, SmallPicUrl = this.SmallPicUrl, VisitUrl = this.VisitUrl, Width = this.Width, Height = this.Height, };
            return RENNOTIA.Common.JsonUtils.Serialize(dto);
        }
    }
}
