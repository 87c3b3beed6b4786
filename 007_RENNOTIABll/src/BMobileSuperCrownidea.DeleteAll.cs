/*
 * Adds a static delete that removes the rows whose DeviceType is 2 through
 * Setting.iSuperCrownidea, plus a helper that doubles single quotes for SQL string literals.
 */
namespace RENNOTIA.Bll
{
    using RENNOTIA.Bll.Filter;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.BizConstants;
    using RENNOTIA.Common;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.ColumnName;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    public partial class BMobileSuperCrownidea
    {

        public static void DeleteAll(DBKey key)
        {
            // The resulting filter text is " where  DeviceType=2", with two spaces after where.
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString());
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), null);
        }

        /// <summary>
        /// Example: it's becomes it''s, and null input returns null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }
    }
}
