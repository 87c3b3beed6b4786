/*
 * Wraps one account so the upload pipeline can ask for an uploader on demand. Each CreateUploader
 * call builds a fresh AccountUploader around the same stored account.
 */
using RENNOTIA.Model;
using Melrorix.Windows.Upload;

namespace Melrorix.Windows
{
    class AccountUploaderCreator : IUploadCreator
    {
        private MAccount _account;

        public AccountUploaderCreator(MAccount account)
        {
            _account = account;
        }
        public IUploader CreateUploader(bool isFirst)
        {
            AccountUploader newAccount = new AccountUploader(_account, isFirst);
            return newAccount;
        }

        public IChecker CreateChecker()
        {
            return null;
        }
    }
}
