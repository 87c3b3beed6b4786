/*
 * Reads CSV data rows by entity property instead of by column position. It keeps two maps: header
 * text to column index, and property name to header text. InitHeaderNameIndexsDic must run on the
 * header row, and AddHeaderPropertyNameMap must register each property, before any data row is
 * read through GetCellValue, CheckIsDeleteOpt or CheckIsShadow.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model.Entity;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public class BaseDownloaderContext
    {
        private const string OPT_COLUMN_NAME = "操作";
        private const string IS_SHADOW_COLUMN_NAME = "是否为修改未生效物料";
        private const string DELETE_TAG = "2";
        public bool IsFirstLine { get; set; } = true;

        /// <summary>
        /// Property name to header text. Registering the same property twice throws
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, string> headerMapDic = new Dictionary<string, string>();
        /// <summary>
        /// Header text to zero-based column index. It is rebuilt on each InitHeaderNameIndexsDic
        /// call, and a repeated header name in that row throws ArgumentException.
        /// </summary>
        private Dictionary<string, int> headerIndexsDic = new Dictionary<string, int>();

        /// <summary>
        /// 初始化：表头 对应 列号
        /// </summary>
        /// <param name="item"></param>
        public void InitHeaderNameIndexsDic(string[] item)
        {
            headerIndexsDic.Clear();
            for (int i = 0; i < item.Length; i++)
            {
                headerIndexsDic.Add(item[i], i);
            }
        }
        public int GetHeaderIndex(string columnName)
        {
            return headerIndexsDic[columnName];
        }
        public bool CheckIsDeleteOpt(string[] item)
        {
            // The OPT_COLUMN_NAME header must exist, or the lookup throws KeyNotFoundException. A
            // row counts as a delete only when that cell equals DELETE_TAG exactly.
            return item[GetHeaderIndex(OPT_COLUMN_NAME)] == DELETE_TAG;
        }
        public bool CheckIsShadow(string[] item)
        {
            // Returns false without touching the row when the file has no IS_SHADOW_COLUMN_NAME
            // column.
            return headerIndexsDic.ContainsKey(IS_SHADOW_COLUMN_NAME) && MyConvert.ToBool(item[GetHeaderIndex(IS_SHADOW_COLUMN_NAME)]);
        }
        public void AddHeaderPropertyNameMap<T>(Expression<Func<T, object>> exp, string header) where T : IMaterialEntity
        {
            // The expression only supplies a member name; for example, m => m.Id registers "Id".
            var propName = ReflectionHelper.GetMemberInfo(exp).Name;
            headerMapDic.Add(propName, header);
        }
        public string GetCellValue<T>(string[] item, Expression<Func<T, object>> exp) where T : IMaterialEntity
        {
            var propName = ReflectionHelper.GetMemberInfo(exp).Name;
            object index = 0;
            // Null means the property was never mapped or its header is missing from the file. An
            // empty string means the column exists but this row is too short, such as index 5 on a
            // 4-cell row.
            if (!headerMapDic.ContainsKey(propName))
            {
                return null;
            }
            var headerName = headerMapDic[propName];
            if (!headerIndexsDic.ContainsKey(headerName))
            {
                return null;
            }
            index = headerIndexsDic[headerName];

            if (item.Length <= (int)index)
            {
                return "";
            }
            return item[(int)index];
        }
    }
    public class HeaderMapper { }
}
