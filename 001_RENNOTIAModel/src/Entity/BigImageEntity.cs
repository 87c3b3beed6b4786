/*
 * Represents a large-image material style. Its picture fields are packed into, and unpacked from,
 * the inherited Content string as JSON. TransFromContent fills the typed fields from Content, and
 * TransToContent writes them back. Both methods also set Name by joining Themes with commas.
 * TransToDTOContent builds a smaller JSON of only three picture fields for outside use.
 */
using System;
using System.Linq;

using Newtonsoft.Json;

using Newtonsoft.Json.Converters;
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// With Newtonsoft, opt-in serialisation writes only members marked JsonProperty, so ContentDTO
    /// is left out of the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [Table("MaterialStyle")]
    public class BigImageEntity : MaterialStyleEntity
    {

        [JsonProperty("picVisitUrl")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string PicVisitUrl
        {
            get;
            set;
        } = "";


        /// <summary>
        /// Width and height default to 800 and 267. These defaults stay in place when Content is
        /// empty, because TransFromContent then returns before any copy.
        /// </summary>
        [JsonProperty("width")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public int Width
        {
            get;
            set;
        } = 800;

        [JsonProperty("height")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public int Height
        {
            get;
            set;
        } = 267;

        [JsonProperty("picUrl")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string PicUrl
        {
            get;
            set;
        }

        [JsonProperty("themes")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string[] Themes { get; set; }

        [JsonProperty("bigPic")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string BigPic
        {
            get;
            set;
        }

        [JsonProperty("smallPicUrl")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string SmallPicUrl
        {
            get;
            set;
        }

        [JsonProperty("bigPicTag")]
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public MelrorixEnum.ColumnState BigPicTag
        {
            get;
            set;
        }

        #region 扩充属性

        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string ContentDTO
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Does nothing when Content is null or empty. Otherwise it parses Content as a whole
        /// BigImageEntity and copies the eight picture fields across. Name is reset only when
        /// Themes is not null: themes such as ["sale", "new"] give "sale,new", and a null Themes
        /// leaves Name unchanged.
        /// </summary>
        public override void TransFromContent()
        {
            if (string.IsNullOrEmpty(Content))
            {
                return;
            }
            var aContent = JsonUtils.Deserialize<BigImageEntity>(Content);
            BigPic = aContent.BigPic;
            PicUrl = aContent.PicUrl;
            PicVisitUrl = aContent.PicVisitUrl;
            Width = aContent.Width;
            Height = aContent.Height;
            Themes = aContent.Themes;
            BigPicTag = aContent.BigPicTag;
            SmallPicUrl = aContent.SmallPicUrl;
            if (Themes != null)
            {
                this.Name = String.Join(",", Themes);
            }
        }

        /// <summary>
        /// Serialises the current object into Content, then sets Name from Themes by the same rule
        /// that TransFromContent uses.
        /// </summary>
        public override void TransToContent()
        {
            Content = JsonUtils.Serialize(this);
            if (Themes != null)
            {
                this.Name = String.Join(",", Themes);
            }
        }

        /// <summary>
        /// Puts only PicUrl, PicVisitUrl and Themes into an anonymous object and serialises it, so
        /// its shape is separate from the full Content JSON.
        /// </summary>
        public override string TransToDTOContent()
        {
            return JsonUtils.Serialize(new
            {
                PicUrl,
                PicVisitUrl,
                Themes
            });
        }
    }

}
