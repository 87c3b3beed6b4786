/*
 * Runs registered downloads in two phases on background threads: each download parses on its own
 * thread, and saves start only after every parse has set its completion event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace Melrorix.Windows.UILogic.DownLoad
{
	public class DownloadDirector : BackOperationDirector
	{
		private List<DownloadBase> _downloads = new List<DownloadBase>();

		public void AddDownload(DownloadBase download)
		{
			_downloads.Add(download);
		}

		public void Download()
		{
			
		}

		public  void RunAsync()
		{
			// Run blocks in WaitAll, so it gets its own thread to keep the caller free.
			Thread ThreadingObj = new Thread(Run);
			ThreadingObj.Start();
		}

		private void Run()
		{
            Download();
			foreach (DownloadBase download in _downloads)
			{ 
				Thread ThreadingObj = new Thread(download.ParseDownload);
				ThreadingObj.Start();
			}
			AutoResetEvent[] events = _downloads.Select(r => r.DownloadCompleteEvent).ToArray();
			// WaitAll throws on an empty array, hence the check; with no downloads, nothing is
			// started.
			if (events.Length > 0)
			{
				WaitHandle.WaitAll(events);
			}
			// Saves are started without being awaited, so Run returns before any save finishes.
			foreach (DownloadBase download in _downloads)
			{
				Thread ThreadingObj = new Thread(download.SaveDownload);
				ThreadingObj.Start();
			}
		}

		public void DirectorAsyncUpdateQualityCallback(IAsyncResult ar)
		{
			BackOperationMessage msg = new BackOperationMessage();
			msg.MsgType = BackOperationType.Dowload;
			this.OnUpdate(msg);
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
