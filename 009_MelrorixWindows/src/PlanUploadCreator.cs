/*
 * Wraps a single MPlan and produces a new PlanUploader for it on each call, forwarding isfirst;
 * CreateChecker returns null.
 */
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class PlanUploadCreator : IUploadCreator
    {
        /// <summary>
        /// Assigned by the constructor and read by CreateUploader.
        /// </summary>
        private MPlan plan;
        public IUploader CreateUploader(bool isfirst)
        {
            PlanUploader newplan = new PlanUploader(plan, isfirst);
            return newplan;
        }
        public PlanUploadCreator(MPlan _plan)
        {
            plan = _plan;
        }
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
