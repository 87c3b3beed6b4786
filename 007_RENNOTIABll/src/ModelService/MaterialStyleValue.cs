/*
 * Maps a material style to an OnlineType by checking its Tag first, then whether PauseTag or
 * ContentTag changed, otherwise returning 无状态.
 */
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.ModelService
{
    public class MaterialStyleValue
    {
        public static OnlineType ValidateTag(MaterialStyleEntity materialStyle)
        {
            // These two Tag values take priority over any pause or content change.
            if (materialStyle.Tag == OnlineType.日常修改 || materialStyle.Tag == OnlineType.镜像生成物料)
            {
                return materialStyle.Tag;
            }
            else if (materialStyle.PauseTag != ColumnState.NOCHANGE)
            {
                return OnlineType.非计划创建;
            }
            else if (materialStyle.ContentTag != ColumnState.NOCHANGE)
            {
                return OnlineType.非计划创建;
            }
            // Reached only when both PauseTag and ContentTag are NOCHANGE.
            return OnlineType.无状态;
        }
    }
}
