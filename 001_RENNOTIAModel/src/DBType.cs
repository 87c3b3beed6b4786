namespace RENNOTIA.Model
{
    /// <summary>
    /// Values are fixed hex numbers 0 to 12; None is zero and is the default.
    /// </summary>
    public enum DBType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0x00,
        /// <summary>
        /// 本地
        /// </summary>
        Loacl = 0x01,
        /// <summary>
        /// 百度
        /// </summary>
        Baidu = 0x02,
        /// <summary>
        /// 搜狗
        /// </summary>
        Melrorix = 0x03,
        /// <summary>
        /// soso搜搜
        /// </summary>
        Soso = 0x04,
        /// <summary>
        /// 谷歌
        /// </summary>
        Google = 0x05,
        /// <summary>
        /// 必应
        /// </summary>
        Bing = 0x06,
        /// <summary>
        /// 雅虎
        /// </summary>
        Yahoo = 0x07,
        /// <summary>
        /// facebook
        /// </summary>
        FaceBook = 0x08,
        /// <summary>
        /// 朋友网
        /// </summary>
        PengYou = 0x09,
        /// <summary>
        /// ADSense
        /// </summary>
        ADSense = 0x0A,
        /// <summary>
        /// ADMob
        /// </summary>
        ADMob = 0x0B,
        /// <summary>
        /// 奇虎360
        /// </summary>
        QH360 = 0x0C,
        /// <summary>
        /// 账户库。The callers name the local database under many names (the users database, keyed "User",
        /// and each account's database, keyed by its id): they are one kind of database, so they share Melrorix's value
        /// (the first commit's account database, whose key names a file per ad type) and a key names the same file
        /// whichever name its caller used.
        /// </summary>
        Account = Melrorix,
        JysBase = Account,
        PGood = Account,
        AccountData = Account,
        DefaultNo = Account,
        WindowsConfig = Account,
        UserProject = Account,
        Local = 20,
        BaiDu = 21,
        Sougou = 22,
        AccountId = Account,
        FunctionMonitor = Account,
        File = Account,
        Normal = Account,
        User = Account,
        ACCOUNT = Account,
        UserStatus = Account,
        DB_Melrorix_TongYong_Xuanci_Shuju = Account,
        Plan = Account,
        USER = Account,
        Longyong = Account,
        Customer = Account,
        Common = Account,
        MsSQL = Account,
        MobileCrownKeyWord = Account,
        SyncLog = Account,
        Original = Account,
        BID = Account,
        Custom = Account,
        SubDb = Account,
        Sqlite = Account,
        AccountID = Account,
        UserData = Account,
        MELRORIX = Account,
        Accountid = Account,
        SGCPC_ACCOUNT_DB = Account,
        DB_AD = Account,
        account = Account,
        Json = Account,
        mobile = Account,
        UploadDB = Account,
        AccountDB = Account,
        UserKey = Account,
        ACCOUNT_DB = Account,
        Session = Account,
        MainDB = Account,
        USERACCOUNT = Account,
        Separation = Account,
        SubAccount = Account,
        ByUser = Account,
        USER_ID = Account,
        AccountItem = Account,
        CurrentUser = Account,
        Master = Account,
        MySqlserver = Account,
        Type_Sqlite = Account,
        SQLite = Account,
        MOBILE = Account,
        MY_PC = Account,
        MobileSuperCrownidea = Account,
        MSSQL = Account,
        账户数据库 = Account,
        Users = Account,
        BaiduAccount = Account,
        Beiyong = Account,
        FullInfo = Account
    }
}
