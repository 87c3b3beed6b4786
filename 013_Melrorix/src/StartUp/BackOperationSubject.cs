/*
 * Publishes a background operation's progress to listeners through three events: InitNotify and
 * UpdateNotify pass a BackOperationMessage, and CompleteNotify passes a string flag. Subclasses
 * raise the events only through the protected Init, Update and Complete methods, which do nothing
 * when no handler is attached.
 */
namespace Melrorix.StartUp
{
    public abstract class BackOperationSubject
    {
        public delegate void InitHandler(object sender, BackOperationMessage msg);

        public delegate void UpdateHandler(object sender, BackOperationMessage msg);

        public delegate void CompleteHandler(object sender, string msg);
        public event InitHandler InitNotify;

        public event UpdateHandler UpdateNotify;

        public event CompleteHandler CompleteNotify;

        protected BackOperationMessage msg;
        protected void Update(BackOperationMessage msg)
        {
            if (UpdateNotify != null)
                UpdateNotify(this, msg);
        }

        protected void Complete(string completeFlag)
        {
            if (CompleteNotify != null)
                CompleteNotify(this, completeFlag);
        }

        protected void Init(BackOperationMessage msg)
        {
            if (InitNotify != null)
                InitNotify(this, msg);
        }
    }
}
