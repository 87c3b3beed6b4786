/*
 * Business-layer service for reports: its constructor takes a log service and a report repository,
 * keeps both in private fields, and hands the shared base repository to BaseBusiness.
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
    public class ReportBusiness : BaseBusiness, IReportBusiness
    {
        #region 成员变量
        ILogService _api;
        IReportRepository _repository;
        #endregion

        #region 构造函数
        public ReportBusiness(ILogService log,IReportRepository repository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
        }
        #endregion



    }
}
