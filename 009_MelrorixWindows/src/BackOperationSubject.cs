/*
 * Base for background operations that report progress to subscribers through three events: init
 * and update carry a BackOperationMessage, and complete carries a string flag. Subclasses raise
 * them through the protected helpers, which do nothing when no handler is attached.
 */
namespace Melrorix.Windows
{
    public abstract class BackOperationSubject
    {
        public delegate void InitHandler(object sender, BackOperationMessage msg);
        public delegate void UpdateHandler(object sender, BackOperationMessage msg);
        public delegate void CompleteHandler(object sender, string msg);
        public event InitHandler InitNotify;
        public event UpdateHandler UpdateNotify;
        public event CompleteHandler CompleteNotify;

        /// <summary>
        /// Message a subclass can keep and pass to these helpers.
        /// </summary>
        protected BackOperationMessage msg;

        //update事件
        protected void Update(BackOperationMessage msg)
        {
            if (this.UpdateNotify != null)
            {
                this.UpdateNotify(this, msg);
            }
        }

        //complete事件
        protected void Complete(string completeFlag)
        {
            if (this.CompleteNotify != null)
                this.CompleteNotify(this, completeFlag);
        }

        //Init
        protected void Init(BackOperationMessage msg)
        {
            if (this.InitNotify != null)
                this.InitNotify(this, msg);
        }
    }
}
