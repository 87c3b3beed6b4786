namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// How many values one IN condition takes; longer lists are queried in batches of this size
    /// (SQLite takes at most 999 parameters in one statement).
    /// </summary>
    public static class MyMaxWhere
    {
        public const int MaxWhereIndex = 500;
    }
}
