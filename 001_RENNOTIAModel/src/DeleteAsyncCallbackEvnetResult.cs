/*
 * Result type for delete callbacks; it adds no members to MyAsyncCallbackModel.
 */
namespace RENNOTIA.Model
{
    public class DeleteAsyncCallbackEvnetResult : MyAsyncCallbackModel
    {

    }
}
