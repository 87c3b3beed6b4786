using System.Web;

namespace RENNOTIA.Common
{
    public static class BatchInfo
    {
        #region 批量数据处理大小

        /// <summary>
        /// 带宽推广，删除计划的规模
        /// </summary>
        public const int PlanLimit = 1;

        /// <summary>
        /// 带宽推广，删除单元的规模
        /// </summary>
        public const int GroupLimit = 10;

        /// <summary>
        /// 带宽推广，删除关键词的规模
        /// </summary>
        public const int KeywordLimit = 1000;

        /// <summary>
        /// 带宽推广，删除创意的规模
        /// </summary>
        public const int IdeaLimit = 100;

        /// <summary>
        /// 带宽推广，删除创意扩展的规模
        /// </summary>
        public const int ExtraideaLimit = 100;

        /// <summary>
        /// 带宽推广，移动皇冠指定通配符的规模
        /// </summary>
        public const int MobileCrownCommonkeylimit = 100;

        /// <summary>
        /// 带宽推广，PC皇冠指定通配符的规模
        /// </summary>
        public const int PcCrownCommonkeyLimit = 100;

        /// <summary>
        /// 带宽推广，PC皇冠各个关键词榜单数据
        /// </summary>
        public const int PCCrownListLimit = 100;

        /// <summary>
        /// 带宽推广，移动皇冠各个关键词榜单数据
        /// </summary>
        public const int MobileCrownListLimit = 100;

        /// <summary>
        /// 超值皇冠PC移动更新创意的规模数量
        /// </summary>
        public const int SuperCrownideaPCLimit = 100;
        public const int SuperCrownideaMobileLimit = 100;

        /// <summary>
        /// 超值皇冠PC移动更新关键词的规模数量
        /// </summary>
        public const int SuperCrownkeywordPCLimit = 100;
        public const int SuperCrownkeywordMobileLimit = 100;
        public const int UpdateStatusLimit = 10000;

        //批量批量添加的时候,不能真正使用“批量”添加, 暂时用锁控制
        public static object insertObject = new object();

        #endregion 批量数据处理大小
    }
}
