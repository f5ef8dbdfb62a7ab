/*
 * Declares the callbacks fired before and after a workbook, worksheet, range or format condition
 * is worked on, and IBatchMode, through which a table's data is written into a range.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 操作前后的通知
	/// </summary>
	public delegate void EQEventWorkbookHandler(Excel.Workbook objWorkbook);
	public delegate void EQEventWorksheetHandler(Excel.Worksheet objWorksheet);
	public delegate void EQEventRangeHandler(Excel.Range objRange);
	public delegate void EQEventFormatConditionHandler(Excel.FormatCondition objFormatCondition);

	/// <summary>
	/// 表数据写入工作表的方式
	/// </summary>
	public interface IBatchMode
	{
		void ArithmeticOutput(Excel.Range objRange, EQTableBase objEQTableBase);
	}
}
