/*
 * Supplies a new IdeaUploader for the stored idea list on each CreateUploader call; CreateChecker
 * yields null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class IdeaUploaderCreator : IUploadCreator
    {
        /// <summary>
        /// Same list instance the constructor received; it is not copied.
        /// </summary>
        private List<MIdea> _idea;

        public IdeaUploaderCreator(List<MIdea> idea)
        {
            _idea = idea;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            IdeaUploader ideaUploader = new IdeaUploader(_idea, isFirst);
            return ideaUploader;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
