/*
 * Base class for background operations that report to listeners through three events. Progress
 * updates and initialization context each carry a BackOperationMessage, while completion carries
 * only a string. Subclasses raise them through the protected On methods, which do nothing when no
 * handler is attached.
 */
namespace Melrorix.StartUp
{
    public abstract class BackOperationDirector
    {
        public event MessageNotifyHandler UpdateNotify;  //进度通知
        public event CompleteHandler CompleteNotify;  //完成通知
        public event InitHandler InitNotify;  //初始化上下文

        protected void OnUpdate(BackOperationMessage msg)
        {
            if (UpdateNotify != null)
            {
                this.UpdateNotify(this, msg);
            }
        }

        protected void OnComplete(string msg)
        {
            if (CompleteNotify != null)
            {
                this.CompleteNotify(this, msg);
            }
        }

        protected void OnInit(BackOperationMessage msg)
        {
            if (InitNotify != null)
            {
                this.InitNotify(this, msg);
            }
        }

        /// <summary>
        /// Each subclass decides how to stop its work and what the returned flag means.
        /// </summary>
        public abstract bool Cancel();

        public delegate void MessageNotifyHandler(object sender, BackOperationMessage msg);
        public delegate void CompleteHandler(object sender, string msg);
        public delegate void InitHandler(object sender, BackOperationMessage msg);
    }

}
