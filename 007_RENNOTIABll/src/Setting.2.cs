/*
 * Holds the business layer's shared data-access objects as static fields, so every caller in the
 * assembly uses the same instance of each. Most are SQLite-backed implementations typed by their
 * DalInterface contracts. A few come from the Interface namespace instead. No field is reassigned
 * here, so each object lives for the life of the process.
 */
namespace RENNOTIA.Bll
{
    /// <summary>
    /// The class has no access modifier, so it is internal. Its field initializers run once, in
    /// declaration order, before the class is first used.
    /// </summary>
    class Setting
    {
        internal static RENNOTIA.DalInterface.IIdea iIdea = new RENNOTIA.DalSqlite.DIdea();                                        //助词
        internal static RENNOTIA.DalInterface.IShadowIdea iShadowIdea = new RENNOTIA.DalSqlite.DShadowIdea();                      //暗扣词
        internal static RENNOTIA.DalInterface.IExtraidea iExtraidea = new RENNOTIA.DalSqlite.DExtraidea();                         //自定义扩展词
        internal static RENNOTIA.DalInterface.IExtraShadowIdea iExtraShadowIdea = new RENNOTIA.DalSqlite.DExtraShadowIdea();       //自定义扩展暗扣词
        /// <summary>
        /// This field and the next are typed and created from the Interface namespace rather than
        /// DalInterface and DalSqlite.
        /// </summary>
        internal static Interface.IInputStyle iInputStyle = new Interface.DInputStyle();                         //输入风格
        internal static Interface.IInputStyleBind iInputStyleBind =  new Interface.DInputStyleBind();            //输入风格系统绑定
        internal static RENNOTIA.DalInterface.ISuperCrownidea iSuperCrownidea = new RENNOTIA.DalSqlite.DSuperCrownidea();          //皇冠超级助词
        internal static RENNOTIA.DalInterface.ISuperCrownkeyword iSuperCrownkeyword = new RENNOTIA.DalSqlite.DSuperCrownkeyword();  //皇冠超级关键词
        internal static RENNOTIA.DalInterface.ICrownCommonKey iCrownCommonKey = new RENNOTIA.DalSqlite.DCrownCommonKey();    //皇冠超级公共关键词 

        internal static RENNOTIA.DalInterface.IAccount iAccount = new RENNOTIA.DalSqlite.DAccount();                               //账户
        internal static RENNOTIA.DalInterface.IAccountStarLevelLimit iAccountStarLevelLimit = new RENNOTIA.DalSqlite.DAccountStarLevelLimit();   //账户星级上限

        /// <summary>
        /// The declared type is the DalInterface contract, but the object is created from
        /// Interface.DKeyWord rather than a DalSqlite class.
        /// </summary>
        internal static RENNOTIA.DalInterface.IKeyWord iKeyWord = new Interface.DKeyWord();                        //关键词
        internal static RENNOTIA.DalInterface.IGroup iGroup = new RENNOTIA.DalSqlite.DGroup();                                     //创意组
        internal static RENNOTIA.DalInterface.IPlan iPlan = new RENNOTIA.DalSqlite.DPlan();                                        //推广计划
        internal static RENNOTIA.DalInterface.IReportDay iReportDay = new RENNOTIA.DalSqlite.DReportDay();                         //报告
        internal static RENNOTIA.DalInterface.IUser iUser = new RENNOTIA.DalSqlite.DUser();                                        //登录用户
        internal static RENNOTIA.DalInterface.IOther iOther = new RENNOTIA.DalSqlite.DOther();                                     //其他
        internal static RENNOTIA.DalInterface.IMonitor iMonitor = new RENNOTIA.DalSqlite.DMonitor();                               //盯词
        internal static RENNOTIA.DalInterface.ICrownList iCrownList = new RENNOTIA.DalSqlite.DCrownList();                         //皇冠
    }
}
