namespace RENNOTIA.Model
{
    /// <summary>
    /// Starts at 1 with no zero member, so default(CrownListPageType) is not a named value.
    /// </summary>
    public enum CrownListPageType
    {
        /// <summary>
        /// 关键词第1列
        /// </summary>
       
        Column1 = 1,
        /// <summary>
        /// 关键词第2列
        /// </summary>
        
        Column2 = 2,
        /// <summary>
        /// 关键词第3列
        /// </summary>
      
        Column3 = 3,
        /// <summary>
        /// 关键词第4列
        /// </summary>
     
        Column4 = 4,
        /// <summary>
        /// 关键词第5列
        /// </summary>
     
        Column5 = 5,
        /// <summary>
        /// 关键词第6列
        /// </summary>
        
        Column6 = 6

    }
}
