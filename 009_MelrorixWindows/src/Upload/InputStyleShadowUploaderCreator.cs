/*
 * Creates InputStyleShadowUploader objects over a list of long ids, one per CreateUploader call,
 * with isFirst passed through.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace Melrorix.Windows.Upload
{
    public class InputStyleShadowUploaderCreator: IUploadCreator
    {
        /// <summary>
        /// Shared with the caller, not copied.
        /// </summary>
        private List<long> _shadowIds;

        public InputStyleShadowUploaderCreator(List<long> shadowIds)
        {
            _shadowIds = shadowIds;
        }
        

        /// <summary>
        /// No checker; null is returned.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }

        public IUploader CreateUploader(bool isFirst)
        {
            return new InputStyleShadowUploader(_shadowIds, isFirst);

        }
    }
}
