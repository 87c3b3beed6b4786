/*
 * Factory contract for an uploader, with a first-use flag, and a checker.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
	public interface IUploadCreator
	{
		IUploader CreateUploader(bool isFirst);

		IChecker CreateChecker();
	}
}
