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
        /// <summary>
        /// The names below stand for the column their callers edit (the mobile tabs' list columns 1-4, the PC tab's 1-6)
        /// and share that column's value above: the column edits pair by value and show the value as the column number.
        /// </summary>
        HomePageColumn1 = Column1,
        HomePageColumn2 = Column2,
        HomePageColumn3 = Column3,
        HomePageColumn4 = Column4,
        IdeaCol1 = Column1,
        IdeaCol2 = Column2,
        IdeaCol3 = Column3,
        IdeaCol4 = Column4,
        Col1 = Column1,
        Col2 = Column2,
        Col3 = Column3,
        Col4 = Column4,
        Col5 = Column5,
        Col6 = Column6,
        Page1 = Column1,
        Page2 = Column2,
        Page3 = Column3,
        Page4 = Column4
    }
}
