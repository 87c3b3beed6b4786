/*
 * Rebuilds the shared static ideaIndexList of idea UUIDs and holds small helpers for idea state
 * and SQL text. GetBindingDataIndex first calls ClearBindingDataKeyIdeaIndexList, which may empty
 * the shared bindingDataKey and ideaIndexList. It then refills the list in one of two ways. When
 * filters apply, it intersects a project-tree query with the UUIDs that pass the filters.
 * Otherwise it runs the query directly, and on a first load it fetches 1000 rows and pads the list
 * to the full row count.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using System.Text;
using RENNOTIA.Bll.ModelService;
using System.Linq;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Data;
using RENNOTIA.Model.MelrorixEnum;
using System.Text.RegularExpressions;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    public partial class BIdea
    {
        #region 筛选功能

        #endregion 筛选功能
        //不要直接修改哦
        /// <param name="isFirst">第一次取数据</param>
        public static void GetBindingDataIndex(DBKey key, string sql, Boolean isFirst)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Idea");
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;
            ClearBindingDataKeyIdeaIndexList(isFirst);
            //带widget搜索条件刷新
            if (CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Serach))
            {
                //GetUuidsByFilter是所有符合显示的创意的UUID集合
                HashSet<String> filteredUuids = GetUuidsByFilter(key);
                List<string> tempIdeaIndexList = Setting.iIdea.GetCustomQuery(key, sql);//已经是根据项目树确定情况下，形成的indexList
                // 项目树是确定的，剩下的部分符合条件的创意就是项目树要显示的结果集
                if (tempIdeaIndexList != null && tempIdeaIndexList.Count > 0 && filteredUuids.Count > 0)
                {
                    // Walking tempIdeaIndexList keeps the tree query's row order. The hash set
                    // only answers membership checks.
                    foreach (string uuid in tempIdeaIndexList)
                    {
                        if (filteredUuids.Contains(uuid))
                        {
                            ideaIndexList.Add(uuid);
                        }
                    }
                }
                else
                {
                    // 如果没取到，给一个空列表，为了关掉任务的时候不触发缓存清理
                    ideaIndexList = new List<string>();
                }
            }
            else
            {
                if (isFirst)
                {
                    // The count query is built by text replacement, so it only matches when sql
                    // contains exactly this lowercase phrase. For example, "select Ideauuid from T
                    // where x order by a" becomes "select count(1) from T where x ".
                    String countSql = sql.Replace("select Ideauuid from", "select count(1) from");
                    countSql = Regex.Replace(countSql, @"order by .+", "");
                    int count = int.Parse(Setting.iKeyWord.ExecuteScalarCustom(key, countSql).ToString());
                    String limitString = sql + " limit 1000";
                    ideaIndexList = Setting.iIdea.GetCustomQuery(key, limitString);
                    // Padding keeps the list length equal to the total count. For example, a count
                    // of 2500 gives 1000 real UUIDs followed by 1500 "0" entries.
                    if (count > 1000)
                    {
                        for (int i = 1000; i < count; i++)
                        {
                            ideaIndexList.Add("0");
                        }
                    }
                }
                else
                {
                    ideaIndexList = Setting.iIdea.GetCustomQuery(key, sql);
                }
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Idea");
        }

        private static void ClearBindingDataKeyIdeaIndexList(bool isFirst)
        {
            //这一块超级敏感，不要瞎改，里面的条件本来是!isFirst但是为了更新计划改为了isFirst，慎重修改哦！
            if (isFirst || CurrentFilters.Count > 0)
            {
                if (bindingDataKey != null && bindingDataKey.Count > 0)
                {
                    bindingDataKey.Clear();
                }
                if (ideaIndexList != null && ideaIndexList.Count > 0)
                {
                    ideaIndexList.Clear();
                }
            }
        }

        /// <summary>
        /// 设置创意本身的Tag、IsEnabled
        /// </summary>
        /// <param name="idea"></param>
        private static void SetMIdeaTagAndIsEnabled(MIdea idea)
        {
            // Tag is restored from TagBackup and IsEnabled_Tag is set only when the two differ.
            // Equal values leave the idea unchanged.
            if (idea.Tag != idea.TagBackup)
            {
                idea.Tag = idea.TagBackup;
                idea.IsEnabled_Tag = true;
            }
        }

        private static Boolean CheckMIdea(MIdea i)
        {
            // Returns true only for an idea that is not New and whose eight column tags are all
            // Original.
            if (i.Tag != OnlineType.New &&
                i.Description1Tag == ColumnState.Original &&
                i.Description2Tag == ColumnState.Original &&
                i.PauseTag == ColumnState.Original &&
                i.ShowUrlTag == ColumnState.Original &&
                i.TitleTag == ColumnState.Original &&
                i.VisitUrlTag == ColumnState.Original &&
                i.MobileShowUrlTag == ColumnState.Original &&
                i.MobileVisitUrlTag == ColumnState.Original)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static String EscapeSql(String value)
        {
            // Doubling single quotes lets the value sit inside a quoted SQL literal, so O'Neil
            // becomes O''Neil. A null value is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
