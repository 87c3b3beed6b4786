/*
 * Runs a batch of uploads in two phases on background threads. Every queued upload parses on its
 * own thread, and the director blocks until each one signals its completion event. Then every
 * upload saves on a new thread. Listeners learn of progress through an Upload-typed message that
 * the callback raises.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using System.Threading;


namespace Melrorix.Windows.UILogic.DownLoad
{
    /// <summary>
    /// 上传管理类
    /// </summary>
    public class UploadDirector : BackOperationDirector
    {
        /// <summary>
        /// AddDownload fills this list and Run reads it on the background thread; list order sets
        /// the order threads start in, not the order they finish.
        /// </summary>
        private List<UploadBase> _uploads = new List<UploadBase>();
        /// <summary>
        /// 增加一个上传对象
        /// </summary>
        /// <param name="upload">上传对象</param>
        public void AddDownload(UploadBase upload)
        {
            _uploads.Add(upload);
        }

        /// <summary>
        /// 抓取所有下载
        /// </summary>
        public void Download()
        {
        }

        /// <summary>
        /// 异步运行
        /// </summary>
        public void RunAsync()
        {
            // Run blocks while it waits on the parse handles, so it runs on its own thread to keep
            // the caller free.
            Thread t = new Thread(new ThreadStart(this.Run));
            t.Start();
        }

        /// <summary>
        /// 运行
        /// </summary>
        private void Run()
        {
            Download();
            foreach (UploadBase upload in _uploads)
            {
                Thread t = new Thread(new ThreadStart(upload.ParseDownload));
                t.Start();
            }
            // WaitAll throws on an empty handle array, so with no uploads the wait is skipped and
            // the save loop starts nothing.
            if (_uploads.Count > 0)
                WaitHandle.WaitAll(_uploads.Select(r => r.DownloadCompleteEvent).ToArray());
            foreach (UploadBase upload in _uploads)
            {
                // Save threads are started but not joined, so Run returns as soon as all of them
                // are launched.
                Thread t = new Thread(new ThreadStart(upload.SaveDownload));
                t.Start();
            }
        }

        /// <summary>
        /// 更新所有传输模型
        /// </summary>
        public void DirectorAsyncUpdateQualityCallback(IAsyncResult ar)
        {
            BackOperationMessage msg = new BackOperationMessage();
            msg.MsgType = BackOperationType.Upload;

            // The message carries only its type; no progress figures are set on it.
            OnUpdate(msg);
        }


        /// <summary>
        /// Keeps no handle on the threads it starts, so it cannot stop them.
        /// </summary>
        public override bool Cancel()
        {
            return false;
        }
    }
}
