/*
 * Notification call result with success and error fields; the generic subclass adds a typed data
 * payload.
 */
namespace RENNOTIA.API.Melrorix
{
    public class NotifyResult
    {
        public string errorMsg { get; set; }

        public int errorCode { get; set; }

        public bool success { get; set; }
    }

    public class NotifyResult<T> : NotifyResult
    {
        public T data { get; set; }
    }
}
