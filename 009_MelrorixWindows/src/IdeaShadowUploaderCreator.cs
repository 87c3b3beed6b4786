/*
 * Builds IdeaShadowUploader instances over a list of long ids rather than model objects,
 * forwarding isFirst as given.
 */
using System.Collections.Generic;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class IdeaShadowUploaderCreator:IUploadCreator
    {
        private List<long> _ideaShadow;

        public IdeaShadowUploaderCreator(List<long> ideaShadow)
        {
            _ideaShadow = ideaShadow;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            IdeaShadowUploader ideaShadowUploader = new IdeaShadowUploader(_ideaShadow, isFirst);
            return ideaShadowUploader;
        }

        /// <summary>
        /// Returns null, so callers of IUploadCreator must accept a missing checker.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
