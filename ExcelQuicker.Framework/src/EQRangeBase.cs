/*
 * Common base for everything a worksheet can output. Each subclass implements Output to write
 * itself onto an Excel worksheet, and may wrap that work in worksheet-level before and after
 * events through the two helpers. Both helpers do nothing when no handler is attached.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    [Serializable()]
    public abstract class EQRangeBase : EQObject
    {
        private EQEventWorksheetHandler mAfterOperationEvent = null;
        private EQEventWorksheetHandler mBeforeOperationEvent = null;
        /// <summary>
        /// 操作之前发生的事件，参数是要操作的工作表
        /// </summary>
        public EQEventWorksheetHandler BeforeOperationEvent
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
        /// 操作之后发生的事件，参数是要操作的工作表
        /// </summary>
        public EQEventWorksheetHandler AfterOperationEvent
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
        /// 执行操作后事件
        /// </summary>
        protected void DoAfterOperationEvent(Excel.Worksheet objWorksheet)
        {
            // EQWorksheet and the chart classes call this last in Output, so the handler sees the
            // finished result.
            if (this.AfterOperationEvent != null)
            {
                this.AfterOperationEvent(objWorksheet);
            }
        }
        /// <summary>
        /// 执行操作前事件
        /// </summary>
        protected void DoBeforeOperationEvent(Excel.Worksheet objWorksheet)
        {
            if (this.BeforeOperationEvent != null)
            {
                this.BeforeOperationEvent(objWorksheet);
            }
        }
        /// <summary>
        /// 将数据放入工作表
        /// </summary>
        protected internal abstract void Output(Excel.Worksheet objWorksheet);
    }
}
