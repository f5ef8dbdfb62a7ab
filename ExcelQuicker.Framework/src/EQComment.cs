/*
 * Writes the inherited text as a cell comment instead of a cell value. Output finds the cell from
 * Top and Left and creates a comment or replaces the text of an existing one. It then applies
 * visibility and an optional box size between the range events.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    /// <summary>
    /// ExcelQuicker注释对象
    /// </summary>
    [Serializable()]
    public class EQComment : EQCell
    {
        #region Member & Properties
        /// <summary>
        /// Stays Default until Visible is assigned, and Default reads as false, so comments are
        /// hidden unless asked otherwise.
        /// </summary>
        private EQBool mVisible = EQBool.Default;
        /// <summary>
        /// Zero until set; Output resizes the box only for values above zero, so Excel's own size
        /// is kept otherwise.
        /// </summary>
        private float mWidth;
        private float mHeight;
        /// <summary>
        /// 批注是否可见
        /// </summary>
        public bool Visible
        {
            set
            {
                this.mVisible = (value) ? EQBool.True : EQBool.False;
            }
            get
            {
                return (this.mVisible == EQBool.True) ? true : false;
            }
        }
        /// <summary>
        /// 批注框的宽度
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
        /// 批注框的高度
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
        #endregion
        /// <summary>
        /// 构造新实例
        /// </summary>
        public EQComment(string text, int top, int left)
            : base(text, top, left, true)
        { }

        #region Method
        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            Excel.Range objRange = (Excel.Range)objWorksheet.Cells[this.Top, this.Left];

            this.DoBeforeOperationEvent(objRange);

            // AddComment fails on a cell that already has a comment, so an existing one is edited
            // in place instead.
            if (objRange.Comment == null)
            {
                objRange.AddComment(this.Text);
            }
            else
            {
                objRange.Comment.Text(this.Text, Missing, Missing);
            }
            objRange.Comment.Visible = this.Visible;
            if (this.Height > 0) objRange.Comment.Shape.Height = this.Height;
            if (this.Width > 0) objRange.Comment.Shape.Width = this.Width;

            this.DoAfterOperationEvent(objRange);
        }
        #endregion
    }
}
