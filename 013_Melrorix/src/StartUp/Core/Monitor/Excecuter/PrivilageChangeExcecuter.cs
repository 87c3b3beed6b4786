/*
 * Handles a privilege-change monitor event. The parameter is read as a user id, the user business
 * fetches small accounts for it, and the small-account UI is then refreshed. Any exception is
 * logged and not rethrown.
 */
using System;
using Caliburn.Micro;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Monitor.Models;
using RENNOTIA.API.Melrorix;

namespace Melrorix.StartUp.Core.Monitor.Excecuter
{
    /// <summary>
    /// 权限修改执行者
    /// </summary>
    public class PrivilageChangeExcecuter : IMonitorExcecuter
    {
        private ILogService _log;
        /// <summary>
        /// 执行者类型
        /// </summary>
        public ExcecuterType ExcecuterType { get; set; }

        public PrivilageChangeExcecuter()
        {
            // Resolved once, when the factory creates the single shared instance.
            _log = IoC.Get<ILogService>();
            ExcecuterType = ExcecuterType.PrivilageChange;
        }
        /// <summary>
        /// 执行处理
        /// </summary>
        /// <param name="param"></param>
        public void Excecute(object param)
        {
            try
            {
                // The parameter's text must be a whole number. A null parameter or non-numeric
                // text throws and ends up in the catch.
                var userId = long.Parse(param.ToString());
                var business= IoC.Get<IUserBusiness>();
                // The return value is discarded. This call runs before the UI refresh.
                business.GetSmallAcount(userId);
                var context=IoC.Get<MelrorixContext>();
                context.RefreshSmallAccountUI();
            }
            catch (Exception ex)
            {
                _log.Error("上报日志错误", ex);
            }

        }
    }
}
