/*
 * Result type for insert callbacks; it adds no members to MyAsyncCallbackModel.
 */
namespace RENNOTIA.Model
{
    public class InsertAsyncCallbackEventResult : MyAsyncCallbackModel
    {
    }
}
