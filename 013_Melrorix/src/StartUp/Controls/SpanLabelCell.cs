/*
 * Describes a run of Span adjacent cells in one row, starting at ColumnStart and holding one
 * decimal value. Cells are addressed by the flat index Row * 24 + column, and Indexs lists the
 * flat index of each covered cell.
 */
using System;

namespace Melrorix.StartUp.Controls
{
    public class SpanLabelCell
    {
        #region Property
        /// <summary>
        /// 行号
        /// </summary>
        public int Row
        {
            get;
            set;
        }
        /// <summary>
        /// 起始列
        /// </summary>
        public int ColumnStart
        {
            get;
            set;
        }

        /// <summary>
        /// 相邻单元格合并个数
        /// </summary>
        public int Span
        {
            get;
            set;
        }

        /// <summary>
        /// 最后一列
        /// </summary>
        public int ColumnEnd
        {
            get
            {
                // The end column is inclusive: ColumnStart 5 with Span 3 ends at 7.
                return ColumnStart + Span - 1;
            }
        }

        /// <summary>
        /// 单元格的值
        /// </summary>
        public decimal CellValue
        {
            get;
            set;
        }

        private int[] indexes;

        /// <summary>
        /// 合并行的所有列的索引
        /// </summary>
        public int[] Indexs
        {
            get
            {
                // The array is computed once and cached, so later changes to Row, ColumnStart or
                // Span are not reflected. For example, Row 2, ColumnStart 5 and Span 3 give 53, 54
                // and 55, and Span 0 gives an empty array.
                if (null == indexes)
                {
                    indexes = new int[Span];
                    int startIndex = Row * 24 + ColumnStart;
                    for (int i = 0; i < Span; i++)
                    {
                        indexes[i] = startIndex + i;
                    }
                }
                return indexes;
            }
        }

        /// <summary>
        /// 重载基类ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A zero value is shown as a blank cell.
            if(decimal.Zero == CellValue)
            {
                return string.Empty;
            }

            return CellValue.ToString();
        }
        #endregion
    }
}
