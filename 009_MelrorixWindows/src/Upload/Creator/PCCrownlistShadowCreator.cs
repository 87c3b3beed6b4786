/*
 * Produces PCShadowCrownListUploader objects over a stored MCrownList list with isFirst forwarded,
 * so the pipeline can treat this crown list shadow upload like the others through IUploadCreator.
 * CreateChecker returns null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows.Upload.Creator
{
    public class PCCrownlistShadowCreator : IUploadCreator
    {
        /// <summary>
        /// The caller's list, held by reference.
        /// </summary>
        private List<MCrownList> crownlists;

        public PCCrownlistShadowCreator(List<MCrownList> _crownlists)
        {
            this.crownlists = _crownlists;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            PCShadowCrownListUploader crownListUploader = new PCShadowCrownListUploader(crownlists, isFirst);
            return crownListUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
