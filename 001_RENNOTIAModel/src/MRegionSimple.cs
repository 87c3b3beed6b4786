namespace RENNOTIA.Model
{
    /// <summary>
    /// 行政地域信息
    /// </summary>
    public class MRegionSimple
    {
        public MRegionSimple()
        {
            // -1 marks a region not yet loaded from the database, since valid IDs are not
            // negative.
            ID = -1;
        }
        /// <summary>
        /// 地域数据库ID
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// 父亲节点
        /// </summary>
        public int ParentID
        {
            get;
            set;
        }

        /// <summary>
        /// 地域ID
        /// </summary>
        public int Code
        {
            get;
            set;
        }
        /// <summary>
        /// 地域名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

    }
}
