namespace RENNOTIA.Log
{
    /// <summary>
    /// The program's loggers, one per layer. Each writes through the log4net logger of the same
    /// name, which Melrorix.LogConfig.xml configures.
    /// </summary>
    public static class MyLog
    {
        public static readonly MyLogParent DalSqlite = new MyLogParent("DalSqlite");
        public static readonly MyLogParent APIMelrorix = new MyLogParent("APIMelrorix");
        public static readonly MyLogParent Bll = new MyLogParent("Bll");
        public static readonly MyLogParent Windows = new MyLogParent("Windows");
        public static readonly MyLogParent TimeLog = new MyLogParent("TimeLog");
    }
}
