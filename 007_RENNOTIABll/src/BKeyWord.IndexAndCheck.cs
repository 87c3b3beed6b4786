/*
 * Builds the list of keyword row indexes that data binding reads, and holds helpers that escape
 * SQL text, restore backed-up fields, gather keyword rows by online tag and test whether columns
 * are unchanged. GetBindingDataIndex first resets the shared static UuidIndexList and
 * BindingDataKey, then fills UuidIndexList in one of two ways. With filters or a keyword filter
 * template, it keeps only the query results that are also among the filtered uuids. Otherwise it
 * loads the query results directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Framework;
using System.Diagnostics;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    public partial class BKeyWord
    {
        public static void GetBindingDataIndex(DBKey key, String sql, bool isFirst)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex KeyWord");

            ClearUuidIndexListAndBindingDataKey(isFirst);

            if (CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.KeywordFilter))
            {
                MyLog.Bll.Print.Debug("Begin select  KeyWord uuids");

                var keyworduuids = GetUuidsByFilter(key);

                MyLog.Bll.Print.Debug("End select  KeyWord uuids");

                var customquery = Setting.iKeyWord.GetCustomQueryString(key, sql);
                // If either list is empty, nothing is added. On a first load UuidIndexList then
                // stays cleared.
                if (customquery.Count > 0 && keyworduuids.Count > 0)
                {
                    foreach (int indx in customquery)
                    {
                        // Matching compares the index's string form against the uuid strings, so
                        // only exact text matches are kept.
                        if (keyworduuids.Contains(indx.ToString()) && UuidIndexList != null)
                        {
                            UuidIndexList.Add(indx);
                        }
                    }
                }
            }
            else
            {
                if (isFirst)
                {
                    // The count query comes from text replacement, so it only changes if sql
                    // contains that exact select phrase.
                    string counsql = sql.Replace("select Keyworduuid from", "select count(1) from");
                    // The pattern removes everything from "order by" to the end of its line,
                    // because . does not match a newline.
                    counsql = Regex.Replace(counsql, "order by .+", "");
                    int indexCount = int.Parse(Setting.iKeyWord.ExecuteScalarCustom(key, counsql).ToString());
                    // A first load fetches at most 1000 rows and then pads with zeros so the list
                    // length equals the full count. For example, with a count of 2500 and 1000
                    // rows returned, 1500 zeros are appended.
                    string newsql = sql + " limit 1000";
                    UuidIndexList = Setting.iKeyWord.GetCustomQueryString(key, newsql);
                    if (indexCount > 1000)
                    {
                        for (int i = 1000; i < indexCount; i++)
                        {
                            UuidIndexList.Add(0);
                        }
                    }
                }
                else
                {
                    UuidIndexList = Setting.iKeyWord.GetCustomQueryString(key, sql);
                }
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex KeyWord");
        }

        private static void ClearUuidIndexListAndBindingDataKey(bool isFirst)
        {
            // Clears only on a first load or when filters are active. Otherwise the existing lists
            // are left in place before UuidIndexList is reassigned.
            if (isFirst || CurrentFilters.Count > 0)
            {
                if (UuidIndexList != null && UuidIndexList.Count > 0)
                {
                    UuidIndexList.Clear();
                }
                if (BindingDataKey != null && BindingDataKey.Count > 0)
                {
                    BindingDataKey.Clear();
                }
            }
        }

        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside a SQL string literal. A null value
            // is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static void SetKeyWordAppPackageAndTag(MKeyWord keyword)
        {
            // Puts the backup values back and re-enables the fields. Only the package branch also
            // resets its column state to UnChange.
            if (keyword.AppPackage != keyword.AppPackageBackup)
            {
                keyword.AppPackage = keyword.AppPackageBackup;
                keyword.IsEnabled_AppPackage = true;
                keyword.AppPackageTag = ColumnState.UnChange;
            }
            if (keyword.Tag != keyword.TagBackup)
            {
                keyword.Tag = keyword.TagBackup;
                keyword.IsEnabled_Tag = true;
            }
        }

        /// <summary>
        /// Runs the same query three times: first with whatever value whereTag already has, then
        /// with Edit, then with Del. Rows are appended in that order. Changing whereTag.Value only
        /// affects the query if whereTag is the same object held in wheres.
        /// </summary>
        private static void SetKeyWordListValue(DBKey key, List<MKeyWord> result, List<SqlWhere> wheres, SqlWhere whereTag)
        {
            var add = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (add != null && add.Count > 0)
            {
                result.AddRange(add);
            }
            whereTag.Value = Common.MyTools.MyToInt32(OnlineType.Edit).ToString();
            var edit = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (edit != null && edit.Count > 0)
            {
                result.AddRange(edit);
            }
            whereTag.Value = Common.MyTools.MyToInt32(OnlineType.Del).ToString();
            var del = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (del != null && del.Count > 0)
            {
                result.AddRange(del);
            }
        }

        private static bool CheckMKeyWord(MKeyWord m)
        {
            // Returns true only for rows that are not Add and whose six listed column tags are all
            // UnChange.
            return m.Tag != OnlineType.Add &&
            m.MatchTypeTag == ColumnState.UnChange &&
            m.VisitUrlTag == ColumnState.UnChange &&
            m.MobileVisitUrlTag == ColumnState.UnChange &&
            m.PauseTag == ColumnState.UnChange &&
            m.PriceTag == ColumnState.UnChange &&
            m.IsGroupPriceTag == ColumnState.UnChange;
        }
    }
}
