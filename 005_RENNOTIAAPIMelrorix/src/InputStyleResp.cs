///***
// *@time:2016-08-19
// * 描述：输入法快捷响应实体
// *
// */
namespace RENNOTIA.API.Melrorix
{
    public class InputStyleResp
    {
        /// <summary>
        /// 输入法模板ID
        /// </summary>
        public long styleId { get; set; }

        /// <summary>
        /// 主标题
        /// </summary>
        public string mainTitle { get; set; }

        /// <summary>
        /// 副标题
        /// </summary>
        public string subtitle { get; set; }

        /// <summary>
        /// 审核状态码
        /// </summary>
        public int checkStatus { get; set; }

        /// <summary>
        /// 拒绝理由
        /// </summary>
        public string refuseReason { get; set; }

        /// <summary>
        /// 图片链接
        /// </summary>
        public string picUrl { get; set; }
    }

}
