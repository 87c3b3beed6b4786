/*
 * Supplies InputStyleBindUploader objects for a stored list of MInputStyleBind entries. Each call
 * to CreateUploader makes a new uploader with the given isFirst, and CreateChecker returns null.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace Melrorix.Windows.Upload.Creator
{
    public class InputStyleBindUploaderCreator: IUploadCreator
    {
        /// <summary>
        /// Kept by reference as passed in.
        /// </summary>
        private List<MInputStyleBind> _inputStyleBinds;

        public InputStyleBindUploaderCreator(List<MInputStyleBind> inputStyleBinds)
        {
            _inputStyleBinds = inputStyleBinds;
        }

        public IChecker CreateChecker()
        {
            return null;
        }

        public IUploader CreateUploader(bool isFirst)
        {
            InputStyleBindUploader inputStyleBindUploader = new InputStyleBindUploader(_inputStyleBinds, isFirst);
            return inputStyleBindUploader;
        }
    }
}
