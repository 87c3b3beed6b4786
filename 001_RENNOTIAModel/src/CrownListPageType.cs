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
        
        Column6 = 6,
        HomePageColumn1 = 7,
        HomePageColumn2 = 8,
        HomePageColumn3 = 9,
        HomePageColumn4 = 10,
        IdeaCol1 = 11,
        IdeaCol2 = 12,
        IdeaCol3 = 13,
        IdeaCol4 = 14,
        Col1 = 15,
        Col2 = 16,
        Col3 = 17,
        Col4 = 18,
        Col5 = 19,
        Col6 = 20,
        Page1 = 21,
        Page2 = 22,
        Page3 = 23,
        Page4 = 24
    }
}
