///***
//*输入法模板绑定关系Response
// *2016-08-19
// */

namespace RENNOTIA.API.Melrorix
{
    public class InputStyleBindResp
    {
        /// <summary>
        /// 输入法快捷和关键词组Bind关系
        /// </summary>
        public long? id { get; set; }

        /// <summary>
        /// 输入法模板ID
        /// </summary>
        public long styleId { get; set; }

        /// <summary>
        /// 是否暂停投放
        /// </summary>
        public int? isPause { get; set; }
    }
}
