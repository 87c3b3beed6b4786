/*
 * Creates MobileCrownCommonkeyUploader objects for a stored list of MCrownCommonKey items. Every
 * CreateUploader call yields a separate uploader that shares that one list, and CreateChecker
 * returns null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class MobileCrownCommonkeyUploaderCreator : IUploadCreator
    {
        /// <summary>
        /// Set once in the constructor and never replaced here.
        /// </summary>
        private List<MCrownCommonKey> _commonkey;

        public MobileCrownCommonkeyUploaderCreator(List<MCrownCommonKey> commonkey)
        {
            _commonkey = commonkey;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            MobileCrownCommonkeyUploader crownCommonkeyUploader =
                    new MobileCrownCommonkeyUploader(_commonkey, isFirst);
            return crownCommonkeyUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
