/*
 * Holds one cell's row, column and decimal value, and exposes its flat index Row * 24 + Column,
 * matching the addressing used by SpanLabelCell.
 */
using System;

namespace Melrorix.StartUp.Controls
{
    public class TopLabelCell
    {
        #region Property
        public int Row
        {
            get;
            set;
        }

        public int Column
        {
            get;
            set;
        }

        public decimal CellValue
        {
            get;
            set;
        }

        /// <summary>
        /// 合并行的所有列的索引
        /// </summary>
        public int Index
        {
            get
            {
                // Recomputed on every read, unlike SpanLabelCell.Indexs; Row 1 and Column 3 give
                // 27.
                return Row * 24 + Column;
            }
        }

        /// <summary>
        /// 重载基类ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Always blank, whatever CellValue holds.
            return string.Empty;
        }
        #endregion
    }
}
