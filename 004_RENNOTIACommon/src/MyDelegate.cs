namespace RENNOTIA.Common
{
    /// <summary>
    /// 无参数无返回值的委托，用于Invoke到界面线程
    /// </summary>
    public delegate void MyDelegate();
}

namespace RENNOTIA.Common
{
    /// <summary>
    /// 后台线程执行的方法，见MyTools.RunSub
    /// </summary>
    public delegate void SubDelegate();
}

namespace RENNOTIA.Common
{
    /// <summary>
    /// 素材写入后回调，传入已写入的UUID
    /// </summary>
    public delegate void UpdateCallback(System.Collections.Generic.IEnumerable<string> uuids);
}
