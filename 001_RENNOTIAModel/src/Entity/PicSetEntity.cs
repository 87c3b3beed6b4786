/*
 * Holds a set of up to three pictures plus theme strings, kept as JSON in the inherited Content
 * string. TransToContent writes the opt-in JSON properties into Content, and TransFromContent
 * parses Content back into Pic1–Pic3 and Themes. TransToDTOContent builds a separate JSON form
 * that keeps fewer fields per picture. PicArray and GetPicItem give indexed access to the same
 * three pictures.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.Framework.Database;

namespace RENNOTIA.Model.Entity
{
    [Table("MaterialStyle")]
    [JsonObject(MemberSerialization.OptIn)]
    public class PicSetEntity : MaterialStyleEntity
    {
        /// <summary>
        /// Three-slot cache behind PicArray, filled on first read because the picture properties
        /// are still null when the constructor runs.
        /// </summary>
        private PicSetPictureItem[] picArray;

        public PicSetEntity()
        {
            // Pic1–Pic3 have not been set yet, so every slot starts out null.
            this.picArray = new PicSetPictureItem[] { this.Pic1, this.Pic2, this.Pic3 };
        }

        [JsonProperty("pic1")]
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public PicSetPictureItem Pic1 { get; set; }

        [JsonProperty("pic2")]
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public PicSetPictureItem Pic2 { get; set; }

        [JsonProperty("pic3")]
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public PicSetPictureItem Pic3 { get; set; }

        [JsonProperty("themes")]
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string[] Themes { get; set; }

        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public PicSetPictureItem[] PicArray
        {
            get
            {
                // A slot is copied from its property only while it is null; once filled it keeps
                // that item, so assigning Pic1 after PicArray has been read leaves PicArray[0]
                // unchanged.
                if (this.picArray[0] == null)
                {
                    this.picArray[0] = this.Pic1;
                }

                if (this.picArray[1] == null)
                {
                    this.picArray[1] = this.Pic2;
                }

                if (this.picArray[2] == null)
                {
                    this.picArray[2] = this.Pic3;
                }

                return this.picArray;
            }
        }

        /// <summary>
        /// The index is 1-based: 1 to 3 return Pic1–Pic3, and 0, 4 or any other value returns null.
        /// </summary>
        public PicSetPictureItem GetPicItem(int index)
        {
            switch (index)
            {
                case 1:
                    return this.Pic1;
                case 2:
                    return this.Pic2;
                case 3:
                    return this.Pic3;
                default:
                    return null;
            }
        }

        public override void TransFromContent()
        {
            // Null or empty Content leaves the current pictures and themes as they are.
            if (string.IsNullOrEmpty(this.Content))
            {
                return;
            }

            // Only Pic1–Pic3 and Themes are copied from the parsed object; every other member of
            // this instance keeps its value.
            var stored = JsonUtils.Deserialize<PicSetEntity>(this.Content);
            this.Pic1 = stored.Pic1;
            this.Pic2 = stored.Pic2;
            this.Pic3 = stored.Pic3;
            this.Themes = stored.Themes;
        }

        public override void TransToContent()
        {
            // With MemberSerialization.OptIn only members carrying JsonProperty are written, so
            // pic1–pic3 and themes go in while PicArray does not.
            this.Content = JsonUtils.Serialize(this);
        }

        public override string TransToDTOContent()
        {
            return JsonUtils.Serialize(new
            {
                pic1 = GetPicItemDTO(this.Pic1),
                pic2 = GetPicItemDTO(this.Pic2),
                pic3 = GetPicItemDTO(this.Pic3),
                themes = this.Themes

            });
        }

        /// <summary>
        /// Maps one picture to the field names of the outgoing form; it reads every field of the
        /// item it is given, and a null item gives null.
        /// </summary>
        private object GetPicItemDTO(PicSetPictureItem item)
        {
            if (item == null)
            {
                return null;
            }

            // Pic, PicMd5 and PicTag are not carried into this form.
            return new
            {
                picId = item.PicId,
                picUrl = item.PicUrl,
                picVisitUrl = item.PicVisitUrl,
                beauty = item.Beauty,
                color = item.Color,
                composition = item.Composition,
                express = item.Express,
                logo = item.Logo,
                sharp = item.Sharp,
            };
        }
    }

    public class PicSetPictureItem
    {
        [JsonProperty("picId")]
        public long PicId { get; set; }

        [JsonProperty("picUrl")]
        public string PicUrl { get; set; }
        
        [JsonProperty("pic")]
        public string Pic { get; set; }
        
        [JsonProperty("picMd5")]
        public string PicMd5 { get; set; }

        [JsonProperty("picTag")]
        public MelrorixEnum.ColumnState PicTag { get; set; }


        [JsonProperty("beauty")]
        public long Beauty { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }

        [JsonProperty("composition")]
        public string Composition { get; set; }

        [JsonProperty("express")]
        public string Express { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }

        [JsonProperty("sharp")]
        public string Sharp { get; set; }

        /// <summary>
        /// Starts as an empty string, so an item that never sets it serializes picVisitUrl as an
        /// empty string rather than null.
        /// </summary>
        [JsonProperty("picVisitUrl")]
        public string PicVisitUrl { get; set; } = "";
    }
}
