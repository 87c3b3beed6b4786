/*
 * Builds an InputStyleUploader from the account state and input style list given at construction.
 * CreateChecker returns null, so no checker is supplied before the upload.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class InputStyleUploaderCreator : IUploadCreator
    {
        private List<InputStyle> _inputStyles;
        private MAccountState _accountState;

        public InputStyleUploaderCreator(MAccountState accountState, List<InputStyle> inputStyles)
        {
            _accountState = accountState;
            _inputStyles = inputStyles;
        }
        /// <summary>
        /// 上传之前不需要校验
        /// </summary>
        /// <returns></returns>
        public IChecker CreateChecker()
        {
            return null;
        }

        /// <summary>
        /// isFirst is passed through unchanged, and each call builds a new uploader over the same
        /// list reference held in the field.
        /// </summary>
        public IUploader CreateUploader(bool isFirst)
        {
            return new InputStyleUploader(_accountState, _inputStyles, isFirst);
        }
    }
}
