/*
 * Holds one shared instance per data-access interface, each created from a DalSqlite class, as
 * internal static fields that the business layer reads directly. The initializers run once before
 * any field is first read, and every caller then shares the same instance. Switching storage
 * therefore means changing the constructor calls here.
 */
namespace RENNOTIA.Bll
{
    /// <summary>
    /// 各种地方的配置
    /// </summary>
    class Setting
    {
        #region dal接口
        #region common
        internal static DalInterface.IIdea iIdea = new DalSqlite.DIdea();
        internal static DalInterface.IShadowIdea iShadowIdea = new DalSqlite.DShadowIdea();
        internal static DalInterface.IExtraidea iExtraidea = new DalSqlite.DExtraidea();
        internal static DalInterface.IExtraShadowIdea iExtraShadowIdea = new DalSqlite.DExtraShadowIdea();
        /// <summary>
        /// These two fields are typed by interfaces in DalSqlite.Interface rather than
        /// DalInterface, so code using them depends on the SQLite assembly directly.
        /// </summary>
        internal static DalSqlite.Interface.IInputStyle iInputStyle = new DalSqlite.Interface.DInputStyle();
        internal static DalSqlite.Interface.IInputStyleBind iInputStyleBind = new DalSqlite.Interface.DInputStyleBind();
        internal static DalInterface.ISuperCrownidea iSuperCrownidea = new DalSqlite.DSuperCrownidea();
        internal static DalInterface.ISuperCrownkeyword iSuperCrownkeyword = new DalSqlite.DSuperCrownkeyword();
        #endregion

        #region account
        internal static DalInterface.ICrownCommonKey iCrownCommonKey = new DalSqlite.DCrownCommonKey();
        internal static DalInterface.IAccount iAccount = new DalSqlite.DAccount();
        internal static DalInterface.IAccountStarLevelLimit iAccountStarLevelLimit = new DalSqlite.DAccountStarLevelLimit();
        /// <summary>
        /// The interface comes from DalInterface, while the implementation comes from
        /// DalSqlite.Interface.
        /// </summary>
        internal static DalInterface.IKeyWord iKeyWord= new DalSqlite.Interface.DKeyWord();
        internal static DalInterface.IGroup iGroup = new DalSqlite.DGroup();
        internal static DalInterface.IPlan iPlan = new DalSqlite.DPlan();
        internal static DalInterface.IReportDay iReportDay = new DalSqlite.DReportDay();
        #endregion

        #region 皇冠数据共享
        internal static DalInterface.IUser iUser = new DalSqlite.DUser();
        internal static DalInterface.IOther iOther = new DalSqlite.DOther();
        internal static DalInterface.IMonitor iMonitor = new DalSqlite.DMonitor();
        internal static DalInterface.ICrownList iCrownList = new DalSqlite.DCrownList();
        #endregion
        #endregion
    }
}
