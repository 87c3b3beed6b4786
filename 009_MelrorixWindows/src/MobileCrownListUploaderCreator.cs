/*
 * Hands the upload pipeline a MobileCrownListUploader built over a stored MCrownList list, with
 * isFirst forwarded; no checker is offered.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class MobileCrownListUploaderCreator: IUploadCreator
    {
        /// <summary>
        /// Shares the caller's list, so edits made before CreateUploader show up in the uploader.
        /// </summary>
        private List<MCrownList> _commonList;

        public MobileCrownListUploaderCreator(List<MCrownList> commonList)
        {
            _commonList = commonList;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            MobileCrownListUploader crownListUploader = new MobileCrownListUploader(_commonList, isFirst);
            return crownListUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
