using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// Payload of the account download progress callback; Data carries the stage's result.
    /// </summary>
    public class AsyncDownEventArgs
    {
        public EnumState State { get; set; }

        public EnumProgressType ProgressType { get; set; }

        public object Data { get; set; }
    }
}
