/*
 * Models a picture-and-text list style stored in the same MaterialStyle row as its base, with up
 * to four picture items parsed from and written to Content. With OptIn, Newtonsoft.Json writes
 * only members marked JsonProperty, here the four pic slots, so TransToContent stores just the
 * pictures. TransToDTOContent emits a reduced form holding the first three pictures only.
 */
using Newtonsoft.Json;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 图文列表实体
    /// </summary>
    [Table("MaterialStyle")]
    [JsonObject(MemberSerialization.OptIn)]
    public class PicTextEntity : MaterialStyleEntity
    {
        /// <summary>
        /// Backing cache for PicArray with slots for Pic1 to Pic3; Pic4 has no slot.
        /// </summary>
        private PicTextPictureItem[] picArray;

        public PicTextEntity()
        {
            // Pic1 to Pic3 are still null during construction, so the array starts as three nulls
            // and is filled later by the PicArray getter.
            picArray = new[] { Pic1, Pic2, Pic3 };
        }

        [Column(IsColumn = false)]
        public PicTextPictureItem[] PicArray
        {
            // Each null slot is filled from its property when read; a slot already holding an item
            // is kept, so replacing Pic1 to Pic3 afterwards, as TransFromContent does, is not
            // reflected once that slot is set.
            get
            {
                if (picArray[0] == null)
                {
                    picArray[0] = Pic1;
                }
                if (picArray[1] == null)
                {
                    picArray[1] = Pic2;
                }
                if (picArray[2] == null)
                {
                    picArray[2] = Pic3;
                }
                return picArray;
            }
        }

        [JsonProperty("pic1")]
        [Column(IsColumn = false)]
        public PicTextPictureItem Pic1 { get; set;}

        [JsonProperty("pic2")]
        [Column(IsColumn = false)]
        public PicTextPictureItem Pic2 { get; set; }

        [JsonProperty("pic3")]
        [Column(IsColumn = false)]
        public PicTextPictureItem Pic3 { get; set; }

        [JsonProperty("pic4")]
        [Column(IsColumn = false)]
        public PicTextPictureItem Pic4 { get; set; }

        [Column(IsColumn = false)]
        public string ContentDTO {get;set;}

        /// <summary>
        /// The index is 1-based and covers Pic1 to Pic3 only; 0, 4 or any other value returns null.
        /// </summary>
        public PicTextPictureItem GetPicItem(int index)
        {
            switch (index)
            {
                case 1:
                    return Pic1;
                case 2:
                    return Pic2;
                case 3:
                    return Pic3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Null or empty Content leaves the pictures as they are; otherwise Content is parsed into
        /// a temporary PicTextEntity and all four pictures are copied from it.
        /// </summary>
        public override void TransFromContent()
        {
            //图文列表
            if (string.IsNullOrEmpty(Content)) return;
            var entity = JsonUtils.Deserialize<PicTextEntity>(Content);
            Pic1 = entity.Pic1;
            Pic2 = entity.Pic2;
            Pic3 = entity.Pic3;
            Pic4 = entity.Pic4;
        }

        public override void TransToContent()
        {
            //图文列表
            Content = JsonUtils.Serialize(this);
        }

        public override string TransToDTOContent()
        {
            // Pic4 is not part of the DTO, and each present picture is cut down to five fields.
            var picTextDTO = new 
            {
                pic1 = GetPicItemDTO(Pic1),
                pic2 = GetPicItemDTO(Pic2),
                pic3 = GetPicItemDTO(Pic3)
            };
            return JsonUtils.Serialize(picTextDTO);
        }

        /// <summary>
        /// A null picture stays null in the DTO JSON; the DTO keys picDescId and picDesc differ
        /// from the stored keys picDesc1Id and picDesc1.
        /// </summary>
        private object GetPicItemDTO(PicTextPictureItem item)
        {
            if (item == null) return null;
            return new
            {
                picId = item.PicId,
                picUrl = item.PicUrl,
                picVisitUrl = item.PicVisitUrl,
                picDescId = item.PicDescId,
                picDesc = item.PicDesc
               
            };
        }
    }

    public class PicTextPictureItem
    {
        [JsonProperty("picId")]
        public long PicId { get; set; }

        [JsonProperty("picUrl")]
        public string PicUrl
        {
            get;
            set;
        }
        [JsonProperty("pic")]
        public string Pic
        {
            get;
            set;
        }

        [JsonProperty("picMd5")]
        public string PicMd5
        {
            get;
            set;
        }

        [JsonProperty("picTag")]
        public MelrorixEnum.ColumnState PicTag { get; set; }

        [JsonProperty("picVisitUrl")]
        public string PicVisitUrl { get; set; } = "";    //为了序列化反序列化必须不能为null

        [JsonProperty("picDesc1Id")]
        public long PicDescId { get; set; }

        [JsonProperty("picDesc1")]
        public string PicDesc
        {
            get;
            set;
        }
    }
}
