/*
 * Creates a download director, starts it at once, and stores each message it raises before passing
 * it to Update.
 */
namespace Melrorix.Windows.UILogic.DownLoad
{
	public class DownloadSubject : BackOperationSubject
	{
		DownloadDirector director = new DownloadDirector();

		public DownloadSubject()
		{
			director.UpdateNotify += new BackOperationDirector.MessageNotifyHandler(director_MessageNotify);
			director.RunAsync();
		}

		private void director_MessageNotify(object sender, BackOperationMessage msg)
		{
			this.msg = msg;
			Update(msg);
		}
	}
}
