/*
 * Holds an auto-reset completion event that ParseDownload signals; SaveDownload has no body.
 */
using System.Threading;

namespace Melrorix.Windows.UILogic
{
	public class UploadBase
	{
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
