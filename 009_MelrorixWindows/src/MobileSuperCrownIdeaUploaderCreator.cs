/*
 * Builds MobileSuperCrownideaUploader instances over a stored list of MSuperCrownidea, passing
 * isFirst through. The class declares no interface, so it is used by its concrete type rather than
 * as an IUploadCreator.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class MobileSuperCrownideaUploaderCreator
    {
        private List<MSuperCrownidea> _mobileSuperCrownidea;

        public MobileSuperCrownideaUploaderCreator(List<MSuperCrownidea> mobileSuperCrownidea)
        {
            _mobileSuperCrownidea = mobileSuperCrownidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            MobileSuperCrownideaUploader mobileSuperCrownideaUploader =
                    new MobileSuperCrownideaUploader(_mobileSuperCrownidea,isFirst);
            return mobileSuperCrownideaUploader;
        }

        /// <summary>
        /// Returns null; callers get no checker.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
