namespace Melrorix.StartUp.Core.Transfer
{
    /// <summary>
    /// Table names the download's progress labels are keyed by.
    /// </summary>
    public enum SqliteTables
    {
        pccrowncommon
    }
}
