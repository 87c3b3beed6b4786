/*
 * Defines the common base for incremental material downloaders. Save records the database key,
 * times the subclass's DoSave over a file model's CSV path and logs the count it returns. Save
 * also turns any failure into one of two user-facing exceptions, with a separate message for
 * disk-full errors.
 */
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Download;
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public abstract class BaseDownloader
    {
        /// <summary>
        /// 删除标志位
        /// </summary>
        protected const string DELETE_TAG = "2";
        protected ILogService Log;
        protected DBKey CurrentDBKey;

        protected Encoding EnCoding = Encoding.GetEncoding("Gb2312");

        /// <summary>
        /// 下载上下文
        /// </summary>
        public DownloadContext DownloadContext { get; set; }
        /// <summary>
        /// 物料类型
        /// </summary>
        public DownType DownType { get; set; }
        /// <summary>
        /// 物料类型(用于显示)
        /// </summary>
        public string DownloadTypeDisplay { get; set; }
        /// <summary>
        /// 物料总数量
        /// </summary>
        public int Total { get; set; }
        public int SuccessCount { get; set; }

        #region 构造方法
        public BaseDownloader()
        {
            Log = Caliburn.Micro.IoC.Get<ILogService>();
        }
        #endregion
        /// <summary>
        /// CurrentDBKey is set before DoSave so the subclass can read it. Any exception is logged
        /// and replaced, so callers see only the disk-full message or the generic one.
        /// </summary>
        public int Save(DBKey dbkey, SGmodel model, DownloadSaveCallback callback)
        {
            this.CurrentDBKey = dbkey;
            try
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                int dbinsertnum = this.DoSave(model.csvPath, callback);
                sw.Stop();
                Log.Info(string.Format("获取并插入{0}：{1}个,{2}毫秒", this.DownloadTypeDisplay, dbinsertnum, sw.ElapsedMilliseconds));
                return dbinsertnum;
            }
            catch (Exception ex)
            {
                Log.Error("获取并插入" + this.DownloadTypeDisplay + "异常:" + ex.Message, ex);
                if (ex.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                throw new Exception("下载增量更新物料失败，请稍后重试!");
            }
        }
        /// <summary>
        /// Subclasses handle the file at aPath and return the count that Save logs as inserted and
        /// passes back.
        /// </summary>
        public abstract int DoSave(string aPath, DownloadSaveCallback callback);

    }
}
