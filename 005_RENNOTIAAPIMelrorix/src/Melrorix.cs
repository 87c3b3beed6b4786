using System;

using RENNOTIA.Model;



namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// 异步回调WebService接口
    /// </summary>
    /// <param name="aMyResHeader"></param>
    /// <param name="aResult"></param>
    public delegate void AsyncCallbackMethod( MyResHeader aMyResHeader, Object aResult );


    /// <summary>
    /// 批量下载推广计划异步回调接口
    /// </summary>
    /// <param name="aMyResHeader"></param>
    /// <param name="aResult"></param>
    public delegate void AsyncDownCallbackMethod( MyResHeader aMyResHeader, AsyncDownEventArgs aResult );


    /// <summary>
    /// 刷新推广计划质量度异步回调接口
    /// </summary>
    /// <param name="aMyResHeader"></param>
    /// <param name="aResult"></param>
    public delegate void AsyncUpdateQualityCallbackMethod( MyResHeader aMyResHeader, AsyncUpdateQualityEventArgs aResult );
}
