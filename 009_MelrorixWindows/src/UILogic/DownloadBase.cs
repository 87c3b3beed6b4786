using System.Threading;

namespace Melrorix.Windows.UILogic
{
	public class DownloadBase
	{
		/// <summary>
		/// The director waits on this handle, which ParseDownload sets when it ends, before starting any save.
		/// </summary>
		public AutoResetEvent DownloadCompleteEvent
		{
			get;
			private set;
		} = new AutoResetEvent(false);

		public void ParseDownload()
		{
			DownloadCompleteEvent.Set();
		}

		public void SaveDownload()
		{

		}
	}
}
