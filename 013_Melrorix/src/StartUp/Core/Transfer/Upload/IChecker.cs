/*
 * Upload validation that returns a bool and can write an error message through the ref argument.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
	public interface IChecker
	{
		bool UploadValidate(ref string errMsg);
	}
}
