namespace Melrorix.Windows.Trace
{
   /// <summary>
   /// Counts of keywords, ideas and price changes in one upload.
   /// </summary>
   public class UploadContent
    {
        /// <summary>
        /// 上传关键词个数
        /// </summary>
        public int KeywordCount { get; set; }
        /// <summary>
        /// 上传创意个数
        /// </summary>
        public int IdeaCount { get; set; }
        /// <summary>
        /// 上传调价个数
        /// </summary>
        public int AdjustPriceCount { get; set; }
       
    }
}
