namespace RENNOTIA.Model
{
    /// <summary>
    /// 质量度下载状态
    /// </summary>
    public enum QualityStatusStep
    {
        /// <summary>
        /// 准备下载
        /// </summary>
        DownLoad=0,
        
        /// <summary>
        /// 准备保存
        /// </summary>
        Save=1,
        Download = 2,
        Donwload = 3
    }
}
