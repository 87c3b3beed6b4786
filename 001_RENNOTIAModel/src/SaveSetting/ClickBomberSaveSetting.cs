namespace RENNOTIA.Model.SaveSetting
{
    #region 万能修改新增
    /// <summary>
    /// 文本匹配类型
    /// </summary>
    public struct TextMatchType
    {
        /// <summary>
        /// 英文大小写忽略
        /// </summary>
        public bool isIgnorCase;
        /// <summary>
        /// 全字匹配
        /// </summary>
        public bool isMatchWhole;
    }

    /// <summary>
    /// 价格操作类型
    /// </summary>
    public enum PriceOperation
    {
        /// <summary>
        /// 设为
        /// </summary>
        SetTo=1,
        /// <summary>
        /// 增加
        /// </summary>
        Add=2,
        /// <summary>
        /// 减少
        /// </summary>
        Reduce=3,
        SETALL = 4,
        INCREASE = 5,
        DECREASE = 6
    }

    /// <summary>
    /// 价格单位类型
    /// </summary>
    public enum PriceUnit
    {
        /// <summary>
        /// 元
        /// </summary>
        Yuan=1,
        /// <summary>
        /// 百分比
        /// </summary>
        Precentage=2,
        YUAN = 3,
        PERSENT = 4
    }

    /// <summary>
    /// url操作类型
    /// </summary>
    public enum UrlOperation
    {
        /// <summary>
        /// 设为
        /// </summary>
        SetTo=1,
        /// <summary>
        /// 增加后缀
        /// </summary>
        AddFix=2,
        /// <summary>
        /// 替换主域名
        /// </summary>
        Replace=3,
        /// <summary>
        /// 删除参数
        /// </summary>
        DeleteParam=4,
        /// <summary>
        /// 删除全部参数
        /// </summary>
        DeleteAll=5,
        SetAll = SetTo,
        PreSuf = AddFix,
    }

    /// <summary>
    /// url实体类型
    /// </summary>
    public struct UrlType
    {
        /// <summary>
        /// 具有访问url
        /// </summary>
        public bool hasVisitUrl;
        /// <summary>
        /// 具有展现url
        /// </summary>
        public bool hasShowUrl;
        /// <summary>
        /// 具有移动访问url
        /// </summary>
        public bool hasMobileVisitUrl;
        /// <summary>
        /// 具有移动展现url
        /// </summary>
        public bool hasMobileShowUrl;
        /// <summary>
        /// 具有子链url
        /// </summary>
        public bool hasSubchainUrl;
        /// <summary>
        /// 具有图片url
        /// </summary>
        public bool hasPicUrl;
        /// <summary>
        /// 具有入口url
        /// </summary>
        public bool hasActivityUrl;
        /// <summary>
        /// 具隐入口
        /// </summary>
        public bool hasColumnsActivity;
        /// <summary>
        /// 具有入口图片url
        /// </summary>
        public bool hasActivityPicUrl;
        /// <summary>
        /// 具有入口子链url
        /// </summary>
        public bool hasActivitySubchainUrl;
        /// <summary>
        /// 具有入口主推img
        /// </summary>
        public bool hasMainPicUrl;
        /// <summary>
        /// 具有入口描述url
        /// </summary>
        public bool hasActivityDesUrl;
    } 
    #endregion

    /// <summary>
    /// 账户趋势数据类型
    /// </summary>
    public enum AccountTrendType
    {
        /// <summary>
        /// 花费
        /// </summary>
        RCost=1,
        /// <summary>
        /// 点击量
        /// </summary>
        RClick=2,
        /// <summary>
        /// 点击率
        /// </summary>
        RCtr=3,
        /// <summary>
        /// 展现量
        /// </summary>
        RImpression=4,
        /// <summary>
        /// 平均点击价格
        /// </summary>
        RCpc=5,
    }
}
