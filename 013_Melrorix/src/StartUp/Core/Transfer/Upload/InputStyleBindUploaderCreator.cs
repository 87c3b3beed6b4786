/*
 * Builds an InputStyleBindUploader from the account state and input style bind list given at
 * construction. CreateChecker returns null, so no checker is supplied before these bindings are
 * uploaded.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class InputStyleBindUploaderCreator : IUploadCreator
    {
        private List<InputStyleBind> _inputStyleBinds;
        private MAccountState _accountState;

        public InputStyleBindUploaderCreator(MAccountState accountState, List<InputStyleBind> inputStyleBinds)
        {
            _accountState = accountState;
            _inputStyleBinds = inputStyleBinds;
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
        /// isFirst is forwarded as given, and every uploader created here shares the list reference
        /// stored by the constructor.
        /// </summary>
        public IUploader CreateUploader(bool isFirst)
        {
            return new InputStyleBindUploader(_accountState, _inputStyleBinds, isFirst);
        }
    }
}
