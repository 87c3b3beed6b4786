/*
 * Business-layer service that updates per-group local-state counts and tag counts. Each call goes
 * unchanged to the injected repository, either with a list of group ids or with a group-to-count
 * dictionary, and it adds no checks or ordering of its own.
 */
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using Melrorix.Framework;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Implements
{
    public class OtherBusiness : IOtherBusiness
    {
        #region Constructor Injection Memebers
        private ILogService _log;
        private IBaseRepository _repository;
        #endregion

        /// <summary>
        /// Both dependencies are stored as given with no null check, so a null repository fails
        /// only when an update method is called.
        /// </summary>
        public OtherBusiness(ILogService log,IBaseRepository repository)
        {
            _log = log;
            _repository = repository;
        }

        #region Method
        /// <summary>
        /// 更新状态数量统计
        /// </summary>
        public void UpdateLocalStateCount(DBKey dbKey, IEnumerable<string> grpuuids)
        {
            _repository.UpdateLocalStateCount(dbKey, grpuuids);
        }

        /// <summary>
        /// 更新本地状态统计
        /// 示例：groupLocalStateCount.Add("", 0);
        /// </summary>
        public void UpdateLocalStateCount(DBKey dbKey, Dictionary<string, int> groupLocalStateCount)
        {
            // Counts in the dictionary reach the repository exactly as supplied; nothing here
            // recomputes or checks them.
            _repository.UpdateLocalStateCount(dbKey, groupLocalStateCount);
        }

        public void UpdateTagCount(DBKey dbKey, IEnumerable<string> grpuuids)
        {
            _repository.UpdateTagCount(dbKey, grpuuids);
        }

        /// <summary>
        /// 更新标签总数统计
        /// 示例：groupTagCount.Add("", 0);
        /// </summary>
        public void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount)
        {
            _repository.UpdateTagCount(key, groupTagCount);
        }
        #endregion
    }
}
