/*
 * Holds one value for a single worksheet cell and writes it out. Output(Worksheet) turns Top and
 * Left into a Range and passes it to Output(Range). Output(Range) fires the before event, forces
 * text format when Type is Text, writes Value, applies the inherited style collection and fires
 * the after event. Both position fields start at Int32.MinValue as a not-set marker, so an
 * unplaced cell can only be written through Output(Range) with a range the caller supplies. The
 * events here take an Excel.Range, unlike the worksheet events of the base class.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    [Serializable()]
    public class EQCell : EQTextBase
    {
        /// <summary>
        /// Int32.MinValue means no row has been assigned; Output(Worksheet) checks for it before
        /// touching the sheet.
        /// </summary>
        private int mTop = Int32.MinValue;
        private int mLeft = Int32.MinValue;
        private EQType mType;
        private object mText;
        private EQEventRangeHandler mAfterOperationEvent = null;
        private EQEventRangeHandler mBeforeOperationEvent = null;
        /// <summary>
        /// 操作之前发生的事件，参数是要操作的Range
        /// </summary>
        public EQEventRangeHandler BeforeOperationEvent
        {
            get
            {
                return this.mBeforeOperationEvent;
            }
            set
            {
                this.mBeforeOperationEvent = value;
            }
        }
        /// <summary>
        /// 操作之后发生的事件，参数是要操作的Range
        /// </summary>
        public EQEventRangeHandler AfterOperationEvent
        {
            get
            {
                return this.mAfterOperationEvent;
            }
            set
            {
                this.mAfterOperationEvent = value;
            }
        }
        /// <summary>
        /// 单元格位于工作表中的Left位置(列号)
        /// </summary>
        public int Left
        {
            get
            {
                return this.mLeft;
            }
        }
        /// <summary>
        /// Only internal code may move a cell, and the value passes through EQKit.CheckPosition
        /// before it is stored.
        /// </summary>
        internal void SetLeft(int v) { this.mLeft = EQKit.CheckPosition(v); }

        /// <summary>
        /// 单元格位于工作表中的Top位置(行号)
        /// </summary>
        public int Top
        {
            get
            {
                return this.mTop;
            }
        }
        internal void SetTop(int v) { this.mTop = EQKit.CheckPosition(v); }

        /// <summary>
        /// 单元格中的值是否以字符串存储
        /// </summary>
        public bool IsText
        {
            get
            {
                // Any Type other than General reads as text, although only EQType.Text makes
                // Output apply the "@" format.
                if (this.mType != EQType.General) return true;
                else return false;
            }
            set
            {
                this.mType = value ? EQType.Text : EQType.General;
            }
        }
        /// <summary>
        /// 单元格中的值
        /// </summary>
        public Object Text
        {
            get
            {
                return this.mText;
            }
        }
        /// <summary>
        /// EQ数据类型（详见枚举）
        /// </summary>
        public EQType Type
        {
            get { return this.mType; }
            set { this.mType = value; }
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        public EQCell(Object text)
        {
            // Top and Left stay at the not-set marker here, so this instance raises EQ1001 if it
            // goes through Output(Worksheet).
            this.mText = text;
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        /// <param name="text">单元格要存储的值</param>
        /// <param name="isText">单元格中的文本是否以文本类型存储</param>
        public EQCell(Object text, bool isText)
        {
            this.mText = text;
            this.IsText = isText;
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        public EQCell(Object text, int top, int left, bool isText)
        {
            this.mText = text;
            this.SetTop(top);
            this.SetLeft(left);
            this.IsText = isText;
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        /// <param name="text">单元格要存储的值</param>
        /// <param name="top">单元格位于工作表中的Top位置(行号)</param>
        /// <param name="left">单元格位于工作表中的Left位置(列号)</param>
        public EQCell(Object text, int top, int left)
        {
            this.mText = text;
            this.SetTop(top);
            this.SetLeft(left);
            // This overload stores the value as text by default, while the single-argument
            // constructor leaves Type unassigned.
            this.IsText = true;
        }
        /// <summary>
        /// 输出方法
        /// </summary>
        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            // A coordinate still at Int32.MinValue means the cell was never placed; EQ1001 carries
            // the runtime type name.
            if (this.Top == Int32.MinValue || this.Left == Int32.MinValue)
            {
                throw new EQException("EQ1001", this.GetType().ToString());
            }
            Excel.Range objRange = (Excel.Range)objWorksheet.Cells[this.Top, this.Left];
            this.Output(objRange);
        }
        protected internal void Output(Excel.Range objRange)
        {
            if (this.BeforeOperationEvent != null)
            {
                BeforeOperationEvent(objRange);
            }

            if (this.Type == EQType.Text)
            {
                // The "@" format is set before Value so Excel keeps the value as a string, e.g.
                // "00123" stays "00123" instead of becoming 123.
                objRange.NumberFormatLocal = "@";
            }
            objRange.Value = this.Text;

            // Style is applied after the value, so an AfterOperationEvent handler sees both the
            // value and the style in place.
            this.Style.Output(objRange);

            if (this.AfterOperationEvent != null)
            {
                AfterOperationEvent(objRange);
            }
        }
        /// <summary>
        /// These are range-level counterparts of the base class's worksheet helpers, for subclasses
        /// such as EQComment that write a range themselves.
        /// </summary>
        protected void DoAfterOperationEvent(Excel.Range objRange)
        {
            if (this.AfterOperationEvent != null)
            {
                AfterOperationEvent(objRange);
            }
        }
        protected void DoBeforeOperationEvent(Excel.Range objRange)
        {
            if (this.BeforeOperationEvent != null)
            {
                BeforeOperationEvent(objRange);
            }
        }
    }
}
