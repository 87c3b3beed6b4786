/*
 * Builds SuperCrownkeywordUploader objects from a stored MSuperCrownkeyword list, forwarding the
 * isFirst flag. It implements no interface, so callers hold the concrete type, and it offers no
 * checker.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;

namespace Melrorix.Windows
{
    public class SuperCrownkeywordUploaderCreator
    {
        /// <summary>
        /// The caller's list instance; edits to it reach uploaders made later.
        /// </summary>
        private List<MSuperCrownkeyword> _superCrownkeyword;

        public SuperCrownkeywordUploaderCreator(List<MSuperCrownkeyword> superCrownkeyword)
        {
            _superCrownkeyword = superCrownkeyword;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            SuperCrownkeywordUploader superCrownkeywordUploader =
                    new SuperCrownkeywordUploader(_superCrownkeyword,isFirst);
            return superCrownkeywordUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
