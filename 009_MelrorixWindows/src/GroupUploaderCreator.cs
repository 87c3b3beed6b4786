/*
 * Factory that gives the upload pipeline a GroupUploader for a fixed group list; it offers no
 * checker.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class GroupUploaderCreator : IUploadCreator
    {
        /// <summary>
        /// Public and shared by reference with the caller; reassigning it changes what later
        /// uploaders receive.
        /// </summary>
        public List<MGroup> list;

        public GroupUploaderCreator(List<MGroup> _list)
        {
            list = _list;
        }
        public IChecker CreateChecker()
        {
            return null;
        }

        public IUploader CreateUploader(bool isFirst)
        {
            GroupUploader newgroup = new GroupUploader(list, isFirst);
            return newgroup;
        }
    }
}
