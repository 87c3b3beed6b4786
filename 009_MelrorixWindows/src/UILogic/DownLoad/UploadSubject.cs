/*
 * Connects a page to an upload director: it subscribes to the director's notifications, starts the
 * director as soon as it is built, and passes each message on to its own subscribers.
 */
using RENNOTIA.BizConstants;

namespace Melrorix.Windows.UILogic.DownLoad
{
    ///// <summary>
    ///// 页面上传订阅者
    ///// </summary>
    public class UploadSubject : BackOperationSubject
    {
        private UploadDirector director = new UploadDirector();

        /// <summary>
        /// 初始化
        /// </summary>
        public UploadSubject()
        {
            // Subscribed before RunAsync so that no message raised by the background run goes
            // unseen.
            director.UpdateNotify += new BackOperationDirector.MessageNotifyHandler(director_MessageNotify);
            director.RunAsync();
        }

        /// <summary>
        /// 进度消息通知
        /// </summary>
        private void director_MessageNotify(object sender, BackOperationMessage msg)
        {
            this.msg = msg;

            base.Update(msg);
        }
    }
}
