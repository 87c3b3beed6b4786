namespace RENNOTIA.Bll
{
    /// <summary>
    /// 创意下载文件的列，按表头顺序；值是列位置数组的下标
    /// </summary>
    public enum Column_AdPkgAd
    {
        计划ID,
        分组ID,
        创意ID,
        创意UUID,
        标题,
        描述一,
        描述二,
        访问URL,
        显示URL,
        移动访问地址,
        移动显示地址,
        创意状态,
        产品状态,
        修改未生效,
        审核不通过,
        创意质量,
        创意偏好
    }

    /// <summary>
    /// 关键词下载文件的列，按表头顺序；值是列位置数组的下标
    /// </summary>
    public enum Column_Cpc
    {
        计划ID,
        分组ID,
        关键词ID,
        关键词,
        出价,
        访问URL,
        移动访问URL,
        匹配方式,
        关键词状态,
        产品状态,
        关键词质量,
        修改未生效,
        能否展现,
        是否使用组出价,
        关键词移动质量,
        能否展现不通过,
        审核不通过
    }
}
