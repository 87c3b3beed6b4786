/*
 * Business-layer service for daily reports: its constructor stores a log service and a
 * daily-report repository in private fields and hands the shared base repository to BaseBusiness.
 */
using System.Data.SqlClient;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Bll.Interfaces;
using System.Web;
using System.Xml.Serialization;
using RENNOTIA.Common;
using RENNOTIA.BizConstants;


namespace RENNOTIA.Bll.Implements
{
    public class ReportDayBusiness : BaseBusiness, IReportDayBusiness
    {
        #region 成员变量
        ILogService _api;
        IReportDayRepository _repository;
        #endregion

        #region 构造函数
        public ReportDayBusiness(ILogService log,IReportDayRepository repository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
        }
        #endregion



    }
}
