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
        Account = 13,
        JysBase = 14,
        PGood = 15,
        AccountData = 16,
        DefaultNo = 17,
        WindowsConfig = 18,
        UserProject = 19,
        Local = 20,
        BaiDu = 21,
        Sougou = 22,
        AccountId = 23,
        FunctionMonitor = 24,
        File = 25,
        Normal = 26,
        User = 27,
        ACCOUNT = 28,
        UserStatus = 29,
        DB_Melrorix_TongYong_Xuanci_Shuju = 30,
        Plan = 31,
        USER = 32,
        Longyong = 33,
        Customer = 34,
        Common = 35,
        MsSQL = 36,
        MobileCrownKeyWord = 37,
        SyncLog = 38,
        Original = 39,
        BID = 40,
        Custom = 41,
        SubDb = 42,
        Sqlite = 43,
        AccountID = 44,
        UserData = 45,
        MELRORIX = 46,
        Accountid = 47,
        SGCPC_ACCOUNT_DB = 48,
        DB_AD = 49,
        account = 50,
        Json = 51,
        mobile = 52,
        UploadDB = 53,
        AccountDB = 54,
        UserKey = 55,
        ACCOUNT_DB = 56,
        Session = 57,
        MainDB = 58,
        USERACCOUNT = 59,
        Separation = 60,
        SubAccount = 61,
        ByUser = 62,
        USER_ID = 63,
        AccountItem = 64,
        CurrentUser = 65,
        Master = 66,
        MySqlserver = 67,
        Type_Sqlite = 68,
        SQLite = 69,
        MOBILE = 70,
        MY_PC = 71,
        MobileSuperCrownidea = 72,
        MSSQL = 73,
        账户数据库 = 74,
        Users = 75,
        BaiduAccount = 76,
        Beiyong = 77,
        FullInfo = 78
    }
}
