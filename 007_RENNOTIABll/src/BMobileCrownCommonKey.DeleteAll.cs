/*
 * Deletes every record whose DeviceType is the mobile value through Setting.iCrownCommonKey, and
 * offers helpers that turn string lists into SQL literal lists.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace RENNOTIA.Bll
{
    public partial class BMobileCrownCommonKey
    {
        #region CURD

        #endregion
        #region extend


        public static void DeleteAll(DBKey key)
        {
            // The enum is cast to int so the clause compares the column with its numeric value;
            // DeviceType is the only filter.
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString());
        }
        #endregion


        private static string EscapeSql(string value)
        {
            // Doubles single quotes, so it's becomes it''s; null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string JoinQuoted(IEnumerable<string> values)
        {
            // Only the separators carry quotes, so the caller adds the outer ones: a and b give
            // a','b.
            return string.Join("','", values.Select(v => EscapeSql(v)));
        }

        private static string JoinNumbers(IEnumerable<string> values)
        {
            // Each value is parsed as a long, so "007" becomes 7, and non-numeric or out-of-range
            // input throws.
            return string.Join(",", values.Select(v => long.Parse(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }
    }
}
