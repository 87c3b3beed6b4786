using System;
using System.Data;

namespace RENNOTIA.Common
{
    /// <summary>
    /// 常用工具方法
    /// </summary>
    public class MyTools
    {
        /// <summary>
        /// 复制dt的列和非空行到newDt：所有单元格都为空的行不复制
        /// </summary>
        public static void DataTableRemoveEmpty(DataTable dt, ref DataTable newDt)
        {
            newDt = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                foreach (object item in row.ItemArray)
                {
                    if (item != null && item != DBNull.Value && !string.IsNullOrWhiteSpace(item.ToString()))
                    {
                        newDt.ImportRow(row);
                        break;
                    }
                }
            }
        }
    }
}
