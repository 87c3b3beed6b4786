using System.Threading;

namespace Melrorix.Windows.UILogic
{
	public class DownloadBase
	{
		/// <summary>
		/// The director waits on this handle before starting any save.
		/// </summary>
		public AutoResetEvent DownloadCompleteEvent
		{
			get;
			private set;
		}

		public void ParseDownload()
		{

		}

		public void SaveDownload()
		{

		}
	}
}
