/*
 * Holds settable download state: arrays of downloaded counts, totals and JSON names, plus status
 * text, file type and the event arguments for the file; no code here checks or links these values.
 */
using Melrorix.StartUp.Core.Transfer.Models;


namespace Melrorix.StartUp.Core.Transfer.Download
{
    public class MaterialDownModel
    {
        public int[] DownCount { get; set; }//设置图片素材已下载的数量
        public int[] DownTotal { get; set; }//设置图片素材总的数量
        public string[] DownJsonName { get; set; }//设置图片下载件相应的JSON名称
        public string DownTipText { get; set; }//设置下载任务的状态，已完成，错误，下载中状态
        public string DownType { get; set; }//文件类型
        public DownLoadInfoEventArgs DownArgs { get; set; }//可下载文件的参数信息

        public void InsertSqlite(ref RENNOTIA.Model.SGmodel model)
        {
        }
    }
}
