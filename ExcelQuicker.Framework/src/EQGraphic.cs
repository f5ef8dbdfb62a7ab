/*
 * Base for objects drawn over the sheet. It holds an anchor cell (Top, Left) and a size in points,
 * 320 by 240 by default. Its Output only prepares the grid. When asked, it makes the anchor row as
 * tall as the graphic and the anchor column as wide, so the graphic fits that one cell. Chart
 * subclasses reach it through EQChart.Output before the chart is positioned.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    [Serializable()]
    public abstract class EQGraphic : EQRangeBase
    {
        protected EQGraphic()
		{}

        private EQBool mExpandRow = EQBool.Default;
        private EQBool mExpandColumn= EQBool.Default;
        private float mWidth = 320F;
        private float mHeight = 240F;
        /// <summary>
        /// Top and Left start at 0, which is not a valid cell index, until they are set.
        /// </summary>
        private int mTop;
        private int mLeft;

        /// <summary>
        /// 扩充列
        /// </summary>
        public bool ExpandColumn
        {
            get
            {
                return EQKit.ToBool(mExpandColumn);
            }
            set
            {
                mExpandColumn = EQKit.ToEQBool(value);
            }
        }
        /// <summary>
        /// 扩充行
        /// </summary>
        public bool ExpandRow
        {
            get
            {
                return EQKit.ToBool(mExpandRow);
            }
            set
            {
                mExpandRow = EQKit.ToEQBool(value);
            }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public float Height
        {
            get
            {
                return this.mHeight;
            }
            set
            {
                this.mHeight = EQKit.CheckMeasure(value);
            }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        public float Width
        {
            get
            {
                return this.mWidth;
            }
            set
            {
                this.mWidth = EQKit.CheckMeasure(value);
            }
        }
        /// <summary>
        /// 顶格
        /// </summary>
        public int Top
        {
            get
            {
                return this.mTop;
            }
            set
            {
                this.mTop = EQKit.CheckPosition(value);
            }
        }
        /// <summary>
        /// 左格
        /// </summary>
        public int Left
        {
            get
            {
                return this.mLeft;
            }
            set
            {
                mLeft = EQKit.CheckPosition(value);
            }
        }
        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            Excel.Range objRange = null;
            if (this.ExpandRow)
            {
                objRange = objWorksheet.get_Range(objWorksheet.Cells[this.Top, 1], objWorksheet.Cells[this.Top, 1]);
                // RowHeight is in points, the same unit as Height, so no conversion is needed.
                objRange.RowHeight = this.Height;
            }
            if (this.ExpandColumn)
            {
                // E.g. a column 8.43 characters and 48 points wide gives 320 × 8.43 / 48 ≈ 56.2
                // characters for a 320-point graphic.
                objRange = objWorksheet.get_Range(objWorksheet.Cells[1, this.Left], objWorksheet.Cells[1, this.Left]);
                // ColumnWidth is measured in character widths and Width in points, so the chart's
                // Width is turned into characters at the column's own ratio.
                objRange.ColumnWidth = this.Width * Convert.ToDouble(objRange.ColumnWidth) / Convert.ToDouble(objRange.Width);
            }
        }
    }
}
