/*
 * Holds a single-image material style. Its image, link and theme fields travel as JSON inside the
 * inherited Content string. TransToContent packs the whole object into Content, and
 * TransFromContent unpacks Content back into these properties. TransToDTOContent emits a smaller
 * JSON subset. Both content conversions also rebuild Name from Themes.
 */
using Melrorix.Framework.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using Newtonsoft.Json;
namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 插入样式-单图素材样式
    /// </summary>
    [Table("MaterialStyle")]
    [JsonObject(MemberSerialization.OptOut)]
    public class SingleImage : MaterialStyle
    {
        /// <summary>
        /// 备选图片宽(冗余，插入端不会用到)
        /// 默认330
        /// </summary>
        [JsonProperty("width")]
        [Column(IsColumn = false)]
        public int Width { get; set; } = 330;
        /// <summary>
        /// 备选图片高(冗余,插入端不会用到)
        /// 默认330
        /// </summary>
        [JsonProperty("height")]
        [Column(IsColumn = false)]
        public int Height { get; set; } = 330;
        /// <summary>
        /// 点击跳转链接(冗余,插入端目前不会用到)
        /// 默认为空
        /// </summary>
        [JsonProperty("visitUrl")]
        [Column(IsColumn = false)]
        public String VisitUrl { get; set; } = "";
        /// <summary>
        /// 显示标签列表
        /// </summary>
        [JsonProperty("themes")]
        [Column(IsColumn = false)]
        public IEnumerable<string> Themes
        {
            get;
            set;
        }

        /// <summary>
        /// 阅览大图Url
        /// </summary>
        [JsonProperty("bigPicUrl")]
        [Column(IsColumn = false)]
        public string BigPicUrl
        {
            get;
            set;
        }

        /// <summary>
        /// 阅览大图
        /// </summary>
        [JsonProperty("bigPic")]
        [Column(IsColumn = false)]
        public string BigPic
        {
            get;
            set;
        }

        /// <summary>
        /// 小图Url
        /// </summary>
        [JsonProperty("smallPicUrl")]
        [Column(IsColumn = false)]
        public string SmallPicUrl
        {
            get;
            set;
        }

        [JsonProperty("bigPicTag")]
        [Column(IsColumn = false)]
        public MelrorixEnum.ColumnState BigPicTag
        {
            get;set;
        }

        /// <summary>
        /// 插入端生成的页面，该页面是一个透明的，存储所有配置的DTO，无论是在UI上还是在模板上
        /// 如果有模板，该DTO就需要带着模板数据持久化，否则不带
        /// </summary>
        [Column(IsColumn = false)]
        public string ContentDTO
        {
            // No method here reads or writes this, and neither content conversion copies it.
            get;
            set;
        }

        /// <summary>
        /// 将Content转成该类型的对象
        /// </summary>
        public void TransFromContent()
        {
            // A null or empty Content leaves every property unchanged.
            if (string.IsNullOrEmpty(Content))
                return;
            // Only the six properties below are copied from the parsed object. Width and Height
            // keep their current values (330 on a new instance), and ContentDTO is untouched.
            var dto = JsonUtils.Deserialize<SingleImage>(Content);
            this.Themes = dto.Themes;
            this.BigPic = dto.BigPic;
            this.BigPicUrl = dto.BigPicUrl;
            this.BigPicTag = dto.BigPicTag;
            this.SmallPicUrl = dto.SmallPicUrl;
            this.VisitUrl = dto.VisitUrl;
            // Name becomes the comma-joined themes, e.g. ["sea","sky"] gives "sea,sky" and an
            // empty list gives "". Null Themes keeps the old Name.
            if (Themes != null)
                Name = string.Join(",", Themes);
        }

        /// <summary>
        /// 将该对象转为ContentDTO
        /// </summary>
        public override void TransToContent()
        {
            // Name is updated only after serializing, so the JSON reflects the object's state
            // before this call.
            Content = JsonUtils.Serialize(this);
            if (Themes != null)
                Name = string.Join(",", Themes);
        }

        public override string TransToDTOContent()
        {
            // The anonymous type carries no JsonProperty attributes, so the camelCase names
            // declared above do not apply to it. BigPic and BigPicTag are left out.
            return JsonUtils.Serialize(new {
              Themes=Themes,BigPicUrl,SmallPicUrl,VisitUrl,Width,Height
            });
        }

    }
}
