namespace Melrorix.Framework.Database
{
    /// <summary>
    /// The database engine a DbContext speaks to.
    /// </summary>
    public enum DatasourceType
    {
        SQLite
    }
}
