/*
 * Result for import callbacks; it adds success and failure counts to MyAsyncCallbackModel.
 */
namespace RENNOTIA.Model
{
    public class ImportAsyncCallbackEvnetResult : MyAsyncCallbackModel
    {
        public int SuccessCount { get; set; }
        public int FailCount { get; set; }
    }
}
