namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Key kind of a mapped column. The entities write None in both spellings.
    /// </summary>
    public enum ColumnKey
    {
        None = 0,
        NONE = None,
        Primary = 1,
        Unique = 2
    }
}
