namespace RENNOTIA.Model
{
    /// <summary>
    /// 任务的状态
    /// </summary>
    public enum EnumState
    {
        /// <summary>
        /// Ready is 0, so a default-initialised field reads as Ready.
        /// </summary>
        Ready = 0,
        Failure = 1,
        Success = 2,
        Active = 3,
        Cancel = 4,
    }
}
