namespace Melrorix.StartUp.Core.Transfer.Upload
{
	using RENNOTIA.Model;
	using System.Collections.Generic;

	/// <summary>
	/// Keeps the account state and shadow IDs it is given and builds a new InputStyleShadowUploader
	/// from them on each CreateUploader call.
	/// </summary>
	public class InputStyleShadowUploaderCreator : IUploadCreator
	{
        private List<long> _shadowIds = null;
        private MAccountState _accountState = null;

        public InputStyleShadowUploaderCreator(MAccountState accountState, List<long> shadowIds)
        {
            this._accountState = accountState;
            this._shadowIds = shadowIds;
        }

        public IChecker CreateChecker()
        {
            // Always returns null, so no checker comes from this creator.
            return null;
        }

        public IUploader CreateUploader(bool isFirst)
        {
            return new InputStyleShadowUploader(this._accountState, this._shadowIds, isFirst);
        }
	}
}
