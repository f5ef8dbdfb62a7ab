/*
 * Describes one output worksheet: a name, optional frozen panes, horizontal page breaks and a
 * collection of child objects. Output renames the target sheet, fires the before event, then
 * freezes panes and adds page breaks. It next passes the sheet to the child collection, which
 * writes each object, and fires the after event last. Worksheets can't be nested, because Add
 * rejects them.
 */
using System;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    /// <summary>
    /// 工作表对象
    /// </summary>
    [Serializable()]
    public class EQWorksheet : EQRangeBase
    {
        private bool mTemplateMode;
        private EQRangeBaseCollection mObjectCollection = new EQRangeBaseCollection();
        private string mName = "";
        /// <summary>
        /// DefaultInt means no freeze on that axis; Output checks each axis separately.
        /// </summary>
        private int mFrozenRows = EQObject.DefaultInt;
        private int mFrozenColumns = EQObject.DefaultInt;
        private ArrayList mPageBreaks = new ArrayList();
        private bool mIsOutput = true;

        /// <summary>
        /// 是否输出
        /// </summary>
        public bool IsOutput
        {
            get
            {
                return this.mIsOutput;
            }
            set
            {
                this.mIsOutput = value;
            }
        }
        internal EQRangeBaseCollection ObjectCollection
        {
            get
            {
                return this.mObjectCollection;
            }
        }
        internal bool TemplateMode
        {
            get
            {
                return this.mTemplateMode;
            }
            set
            {
                this.mTemplateMode = value;
            }
        }
        /// <summary>
        /// 工作表名称
        /// </summary>
        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                // Names are trimmed, and blank ones are rejected with EQ1009; e.g. " Sales " is
                // stored as "Sales".
                if (value.Trim().Length == 0)
                {
                    throw new EQException("EQ1009");
                }
                this.mName = value.Trim();
            }
        }
        /// <summary>
        /// 冻结的行数
        /// </summary>
        public int FrozenRows
        {
            get
            {
                return this.mFrozenRows;
            }
            set
            {
                this.mFrozenRows = EQKit.CheckPosition(value);
            }
        }
        /// <summary>
        /// 冻结的列数
        /// </summary>
        public int FrozenColumns
        {
            get
            {
                return this.mFrozenColumns;
            }
            set
            {
                this.mFrozenColumns = EQKit.CheckPosition(value);
            }
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        /// <param name="worksheetName">工作表名称</param>
        public EQWorksheet(string worksheetName)
        {
            if (worksheetName == null || worksheetName.Trim().Length == 0)
            {
                throw new EQException("EQ1040");
            }
            // Null or blank names are rejected with EQ1040, but the name is stored untrimmed,
            // unlike through the Name setter.
            this.mName = worksheetName;
        }
        /// <summary>
        /// 添加分页符
        /// </summary>
        /// <param name="rowIndex">分页符所在的行号</param>
        public void AddPageBreak(int rowIndex)
        {
            // Row numbers are stored as given, boxed in an ArrayList, and duplicates are kept.
            this.mPageBreaks.Add(rowIndex);
        }
        /// <summary>
        /// 添加要输出的对象
        /// </summary>
        public void Add(EQRangeBase objEQRangeBase)
        {
            // GetType is compared exactly, so only EQWorksheet itself is rejected.
            if (objEQRangeBase.GetType() == typeof(EQWorksheet))
            {
                throw new EQException("EQ1010");
            }
            this.mObjectCollection.Add(objEQRangeBase);
        }
        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            // Renaming comes before the before event, so a handler already sees the new name.
            objWorksheet.Name = this.Name;

            this.DoBeforeOperationEvent(objWorksheet);

            if (this.FrozenRows != EQObject.DefaultInt || this.FrozenColumns != EQObject.DefaultInt)
            {
                // Freezing works through the application's ActiveWindow, so this sheet must be
                // active first.
                objWorksheet.Activate();
                if (this.FrozenRows != EQObject.DefaultInt)
                {
                    // SplitRow is the number of rows kept above the split; e.g. FrozenRows 1 keeps
                    // a header row in view while scrolling.
                    objWorksheet.Application.ActiveWindow.SplitRow = this.FrozenRows;
                }
                if (this.FrozenColumns != EQObject.DefaultInt)
                {
                    objWorksheet.Application.ActiveWindow.SplitColumn = this.FrozenColumns;
                }
                objWorksheet.Application.ActiveWindow.FreezePanes = true;
            }

            if (this.mPageBreaks.Count > 0)
            {
                foreach (object rowIndex in this.mPageBreaks)
                {
                    // A horizontal break goes above the given row, so row 21 starts a new page.
                    objWorksheet.HPageBreaks.Add(objWorksheet.Rows[(int)rowIndex, Missing]);
                }
            }

            // Child objects are written after the sheet-level settings are in place.
            this.mObjectCollection.Output(objWorksheet);

            this.DoAfterOperationEvent(objWorksheet);
        }
    }
}
