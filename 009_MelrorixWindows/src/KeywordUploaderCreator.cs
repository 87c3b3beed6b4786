/*
 * Keyword counterpart of the other upload creators: each call wraps the stored keyword list in a
 * new KeywordUploader with the given isFirst value.
 */
using System.Collections.Generic;
using RENNOTIA.BizConstants;
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    public class KeywordUploaderCreator:IUploadCreator
    {

        private List<MKeyWord> _keyword;

        public KeywordUploaderCreator(List<MKeyWord> keyword)
        {
            _keyword = keyword;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            KeywordUploader keywordUploader = new KeywordUploader(_keyword, isFirst);
            return keywordUploader;
        }

        /// <summary>
        /// No checker exists for keywords; null is returned.
        /// </summary>
        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
