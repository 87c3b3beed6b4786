/*
 * Returns a fresh InputStyleUploader over the stored MInputStyle list for each CreateUploader
 * call, forwarding isFirst; CreateChecker yields null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace Melrorix.Windows.Upload
{
    public class InputStyleUploaderCreator: IUploadCreator
    {
        /// <summary>
        /// Holds the constructor's list reference; it is never reassigned here.
        /// </summary>
        private List<MInputStyle> _inputStyles;

        public InputStyleUploaderCreator(List<MInputStyle> inputStyles)
        {
            _inputStyles = inputStyles;
        }
        

        public IChecker CreateChecker()
        {
            return null;
        }

        public IUploader CreateUploader(bool isFirst)
        {
            return new InputStyleUploader(_inputStyles, isFirst);
            
        }
    }
}
