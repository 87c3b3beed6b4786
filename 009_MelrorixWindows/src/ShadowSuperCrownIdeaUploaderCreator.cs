/*
 * Creates ShadowSuperCrownIdeaUploader instances for a stored MSuperCrownidea list, forwarding
 * isFirst. It declares no interface, so callers use the concrete class, and CreateChecker always
 * yields null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class ShadowSuperCrownIdeaUploaderCreator
    {
        /// <summary>
        /// Shared with the caller by reference; the constructor does not copy it.
        /// </summary>
        private List<MSuperCrownidea> _shadows;

        public ShadowSuperCrownIdeaUploaderCreator(List<MSuperCrownidea> shadows)
        {
            _shadows = shadows;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            ShadowSuperCrownIdeaUploader shadowSuperCrownIdeaUploader =
                    new ShadowSuperCrownIdeaUploader(_shadows, isFirst);
            return shadowSuperCrownIdeaUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
