namespace RENNOTIA.Common
{
    public class MyConst
    {
        /// <summary>
        /// tabcontrol展示6个一类标签
        /// </summary>
        public const int TabControlShowCount = 6;

        /// <summary>
        /// 批量添加等Csv文件时最大读取行数
        /// </summary>
        public const int MaxCsvReadCount = 300000;
        /// <summary>
        /// 批量修改点击价格单独做处理
        /// </summary>
        public const int MaxCsvReadCount_ClickValue = 300000;
        /// <summary>
        /// 批量添关和创意键词时最大条数
        /// </summary>
        public const int MaxPasteCount_KeywordAndIdea = 300000;

        /// <summary>
        /// 批量添加关键词时最大条数
        /// </summary>
        public const int MaxPasteCount_Keyword = 20000;
        
        /// <summary>
        /// 粘贴批量添加创意时最大条数
        /// </summary>
        public const int MaxPasteCount_Idea = 10000;
        /// <summary>
        /// 粘贴批量添加创意拓展时最大条数
        /// </summary>
        public const int MaxPasteCount_Extraidea = 5000;

        /// <summary>
        /// 关键词编辑批量添加处理等同time的单次量
        /// 2000是逐条关键词上限，目前非重批量添加不支持逐条方式处理
        /// </summary>
        public const int KeywordBatchProcessingCount = 1000;



        /// <summary>
        /// 创意编辑批量添加处理等的单对上限
        /// </summary>
        public const int IdeaBatchProcessingCount = 1000;

        /// <summary>
        /// 创意扩展编辑批量添加修改处理等的单对上限
        /// </summary>
        public const int ExtraideaBatchAddOrUpdateCount = 5000;

        /// <summary>
        /// 创意扩展编辑批量删除处理等的单对上限
        /// </summary>
        public const int ExtraideaBatchProcessingCount = 1000;
        
        /// <summary>
        /// 推广比
        /// </summary>
        public const double MobilePriceRate = 1.3;
    }
}
