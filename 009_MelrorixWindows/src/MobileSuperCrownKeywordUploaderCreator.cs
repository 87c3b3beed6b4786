/*
 * Turns a stored MSuperCrownkeyword list into a MobileSuperCrownkeywordUploader on request. Like
 * the other super crown creators here, it implements no interface, so callers reference it by its
 * own type.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class MobileSuperCrownKeywordUploaderCreator
    {
        /// <summary>
        /// Keeps the caller's list reference, not a copy.
        /// </summary>
        private List<MSuperCrownkeyword> _superCrownkeyword;

        public MobileSuperCrownKeywordUploaderCreator(List<MSuperCrownkeyword> superCrownkeyword)
        {
            _superCrownkeyword = superCrownkeyword;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            MobileSuperCrownkeywordUploader superCrownkeywordUploader =
                    new MobileSuperCrownkeywordUploader(_superCrownkeyword);
            return superCrownkeywordUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
