/*
 * Holds a list of extra ideas and returns a new ExtraideaUploader over it on each call, passing
 * the isFirst flag through unchanged.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class ExtraIdeaUploaderCreator : IUploadCreator
    {
        /// <summary>
        /// Keeps the caller's list by reference, so later changes to it are seen by uploaders built
        /// afterwards.
        /// </summary>
        private List<MExtraidea> _extraidea;

        public ExtraIdeaUploaderCreator(List<MExtraidea> extraidea)
        {
            _extraidea = extraidea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            ExtraideaUploader extraIdeaUploader = new ExtraideaUploader(_extraidea, isFirst);
            return extraIdeaUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
