/*
 * Produces ShadowMobileSuperCrownIdeaUploader objects from a list of MSuperCrownidea, the same
 * element type used by the non-shadow super crown creators. It has no interface declaration, so
 * callers must hold it by its concrete type.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class ShadowMobileSuperCrownIdeaUploaderCreator
    {
        private List<MSuperCrownidea> _shadows;

        public ShadowMobileSuperCrownIdeaUploaderCreator(List<MSuperCrownidea> shadows)
        {
            _shadows = shadows;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            ShadowMobileSuperCrownIdeaUploader shadowSuperCrownIdeaUploader =
                    new ShadowMobileSuperCrownIdeaUploader(_shadows, isFirst);
            return shadowSuperCrownIdeaUploader;
        }

        /// <summary>
        /// Null result; no checker is provided.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
