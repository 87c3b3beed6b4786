/*
 * Holds five in-memory lists (accounts, plans, groups, keywords, ideas) that callers fill and read
 * through get-only properties. Each list is created on its first read, so callers never see null.
 * With no setter, the same list instance is returned for the object's lifetime. ClearAll empties
 * all five in place, creating any that were never read.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyClass
{
    public class DataModel
    {
        //账户
        List<MAccount> _accountList;
        //推广计划
        List<MPlan> _planList;
        //推广单元
        List<MGroup> _groupList;
        //关键词
        List<MKeyWord> _keyWordList;
        //创意
        List<MIdea> _ideaList;

        /// <summary>
        /// 账户
        /// </summary>
        public List<MAccount> AccountList
        {
            // The field stays null until the first read, and every later read returns that same
            // list, so references callers keep stay valid.
            get
            {
                if (_accountList == null)
                {
                    _accountList = new List<MAccount>();
                }
                return _accountList;
            }
        }

        /// <summary>
        /// 推广计划
        /// </summary>
        public List<MPlan> PlanList
        {
            get
            {
                if (_planList == null)
                {
                    _planList = new List<MPlan>();
                }
                return _planList;
            }
        }

        /// <summary>
        /// 推广单元
        /// </summary>
        public List<MGroup> GroupList
        {
            get
            {
                if (_groupList == null)
                {
                    _groupList = new List<MGroup>();
                }
                return _groupList;
            }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        public List<MKeyWord> KeyWordList
        {
            get
            {
                if (_keyWordList == null)
                {
                    _keyWordList = new List<MKeyWord>();
                }
                return _keyWordList;
            }
        }

        /// <summary>
        /// 创意
        /// </summary>
        public List<MIdea> IdeaList
        {
            get
            {
                if (_ideaList == null)
                {
                    _ideaList = new List<MIdea>();
                }
                return _ideaList;
            }
        }

        /// <summary>
        /// Goes through the properties rather than the fields, so a list that was never read is
        /// created just to be cleared. References taken earlier see the emptied contents.
        /// </summary>
        public void ClearAll() {
            AccountList.Clear();
            PlanList.Clear();
            GroupList.Clear();
            KeyWordList.Clear();
            IdeaList.Clear();
        }
    }
}
