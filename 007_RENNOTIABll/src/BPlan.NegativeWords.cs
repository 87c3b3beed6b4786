/*
 * Helpers for a plan's negative keywords. Two methods turn a plan's negative and exact negative
 * word arrays into rows of a shared DataTable, with no repeated pair of plan uuid and word. Others
 * move or remove a keyword between a plan's negative and exact negative lists, changing the lists
 * passed in. One escapes strings for DataTable filter expressions. GetPlanByUuid reads one plan
 * through Setting.iPlan, using the column array held in ePlan.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 业务逻辑类IPlan 的摘要说明。
    /// </summary>
    public partial class BPlan
    {
        #region 属性



        #region shared properties

        /// <summary>
        /// Passed as the last argument of Setting.iPlan.GetList in GetPlanByUuid, so edits here
        /// change what that lookup asks for.
        /// </summary>
        private static RENNOTIA.Model.EPlan[] ePlan = new RENNOTIA.Model.EPlan[] { 
            EPlan.AccountID,
            EPlan.Accountuuid, EPlan.Planuuid, EPlan.CpcPlanId, EPlan.LocalState,                     EPlan.CpcPlanName,              EPlan.Status,                   EPlan.IsAccountRegions,
            EPlan.ExcludeIps, EPlan.MobilePriceRate,                   EPlan.Budget,                   EPlan.CreateTime,               EPlan.RCost,
            EPlan.RImpression, EPlan.OfflineTime, EPlan.OfflineTime, EPlan.NegativeWords, EPlan.ExactNegativeWords,           EPlan.UntionPrice,              EPlan.Schedule,
            EPlan.RepeatTag, EPlan.Regions, EPlan.Pause, EPlan.Tag,                                       EPlan.ShowProb,                 EPlan.RClick,
            EPlan.SchedulePriceFactors, EPlan.JoinUnion, EPlan.RCtr, EPlan.RCpc
        };
        #endregion
        #endregion
        #region 业务
        #region 获取


        /// <summary>
        /// Empties the shared bindingDataKey and planIndexList fields. A null field is skipped
        /// rather than created, and the Count check only avoids a needless Clear.
        /// </summary>
        private static void DealBingingDateKeyAndPlanIndexList()
        {            
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (planIndexList != null && planIndexList.Count > 0)
            {
                planIndexList.Clear();
            }
        }
            #region Where
            #endregion

            #region where
            #endregion

        #endregion
        #region 保存

            #region Where
            #endregion

             #region Where
            #endregion

        #endregion
            #region Where
            #endregion

            #region Where
            #endregion
            #region Sort
            #endregion
            #region Limit
            #endregion

                #region
                #endregion

        #endregion
        #region 否定&精确否定关键词操作


        /// <summary>
        /// 添加精确否定关键词
        /// </summary>
        private static void AddExactNegativeWords(List<MPlan> plans, DataTable dtNegative, int i)
        {
            // A null array adds nothing, and null or empty entries are skipped below. Example:
            // {"a","","a"} for plan P adds one row (P,"a"), because the second "a" matches the key
            // of the row already added.
            if (plans[i].ExactNegativeWords != null)
            {
                for (int j = plans[i].ExactNegativeWords.Length, k = 0; k < j; k++)
                {
                    if (!string.IsNullOrEmpty(plans[i].ExactNegativeWords[k]))
                    {
                        DataRow dataRow = dtNegative.NewRow();
                        dataRow[EPlan.Planuuid.ToString()] = plans[i].Planuuid;
                        dataRow[EPlan.NegativeWords.ToString()] = plans[i].ExactNegativeWords[k];
                        dataRow[EPlan.CpcPlanName.ToString()] = plans[i].CpcPlanName;
                        dataRow["类型"] = "精确否定关键词";
                        // Rows.Contains with an object array needs dtNegative's primary key to be
                        // the Planuuid and NegativeWords columns, in that order, or it throws. The
                        // row is always created but is only added when that pair is new.
                        if (!dtNegative.Rows.Contains(new object[] { dataRow[EPlan.Planuuid.ToString()], dataRow[EPlan.NegativeWords.ToString()] }))
                            dtNegative.Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// 添加否定关键词
        /// </summary>
        private static void AddDtNegative(List<MPlan> plans, DataTable dtNegative, int i)
        {
            if (plans[i].NegativeWords != null)
            {
                for (int j = plans[i].NegativeWords.Length, k = 0; k < j; k++)
                {
                    if (!string.IsNullOrEmpty(plans[i].NegativeWords[k]))
                    {
                        DataRow dataRow = dtNegative.NewRow();
                        dataRow[EPlan.Planuuid.ToString()] = plans[i].Planuuid;
                        dataRow[EPlan.NegativeWords.ToString()] = plans[i].NegativeWords[k];
                        dataRow[EPlan.CpcPlanName.ToString()] = plans[i].CpcPlanName;
                        dataRow["类型"] = "否定关键词";
                        // Uses the same key as AddExactNegativeWords, so a word that is both
                        // negative and exact negative on one plan is kept once. Its 类型 label comes
                        // from whichever method ran first for that plan.
                        if (!dtNegative.Rows.Contains(new object[] { dataRow[EPlan.Planuuid.ToString()], dataRow[EPlan.NegativeWords.ToString()] }))
                            dtNegative.Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// 转义DataTable筛选表达式中的字符串值
        /// </summary>
        private static string EscapeFilterValue(string value, bool isLike)
        {
            // Null or empty input is returned unchanged, so null stays null.
            if (string.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Single quotes are doubled because filter values sit inside quotes. With isLike,
                // the wildcards * and % and the brackets themselves are wrapped in brackets so
                // they match literally. Example: O'5% becomes O''5[%] for LIKE and O''5%
                // otherwise.
                if (ch == '\'')
                    sb.Append("''");
                else if (isLike && (ch == '*' || ch == '%' || ch == '[' || ch == ']'))
                    sb.Append('[').Append(ch).Append(']');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }
                #region Where
                #endregion


        private static void RemovenegsLstOrexactNegsLst(List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            // pair.Value picks the list: true removes the key from negsLst, false removes it from
            // exactNegsLst. The loop is needed because List.Remove drops only the first match, so
            // it runs until every copy is gone.
            if (pair.Value == true) //删除否定中的关键词                    
            {
                while (negsLst.Contains(pair.Key))
                {
                    negsLst.Remove(pair.Key);
                }
            }
            else //删除精确否定中的关键词
            {
                while (exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Remove(pair.Key);
                }
            }
        }
                #region Where
                #endregion


        private static void RemoveNegsLstAddExactNegsLst(bool toNegative, List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            // Runs only when pair.Value differs from toNegative. Every copy of the key leaves
            // negsLst, and the key is added once to exactNegsLst if absent. Example: toNegative
            // false with pair ("x", true) moves "x" into the exact list.
            if (toNegative != pair.Value) //否定 =》精确否定
            {
                while (negsLst.Contains(pair.Key))
                {
                    negsLst.Remove(pair.Key);
                }
                if (!exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Add(pair.Key);
                }
            }    
        }
        private static void RemoveExactNegsLstAddNegsLst(bool toNegative, List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            // Mirrors the method above. When pair.Value differs from toNegative, every copy leaves
            // exactNegsLst and the key is added once to negsLst. Example: toNegative true with
            // pair ("x", false) moves "x" into the negative list.
            if (toNegative != pair.Value) //精确否定 =》否定
            {
                while (exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Remove(pair.Key);
                }
                if (!negsLst.Contains(pair.Key))
                {
                    negsLst.Add(pair.Key);
                }
            } 
        }
        #endregion

            #region Where
            #endregion


        public static MPlan GetPlanByUuid(DBKey key, string uuid)
        {
            #region Where
            // Builds a single equality condition on Planuuid from the given uuid.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.Planuuid.ToString();
            where.Search = SearchSign.Equal;
            where.Value = uuid;
            wheres.Add(where);
            #endregion
            var model = Setting.iPlan.GetList(key, wheres, null, null, null, ePlan);
            // If several rows share the uuid, only the first is returned. No match yields null, so
            // callers must check for it.
            if (model.Count > 0)
            {
                return model[0];
            }
            return null;
        }
            #region Where
            #endregion

            #region Where
            #endregion

            #region Where
            #endregion

    }
}
