/*
 * Result type for quality update callbacks; it adds no members to MyAsyncCallbackModel.
 */
namespace RENNOTIA.Model
{
    public class UpdateQualityAsyncCallbackEvnetResult : MyAsyncCallbackModel
    {
    }
}
