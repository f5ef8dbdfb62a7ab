using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// This utility class is for DataTable batch operation.
	/// </summary>
	[Serializable]
	public class BatchArithmetic : EQObject, IBatchMode
	{
		#region Output Method...

		public void ArithmeticOutput(
			Excel.Range objRange, EQTableBase objEQTableBase)
		{
			// Text columns are formatted "@" before values are written, so Excel keeps them as
			// text rather than converting them to numbers or dates.
			Excel.Worksheet objWorksheet =  (Excel.Worksheet)objRange.Worksheet;
			Excel.Range theRange = null;
			for (int i = 0; i < objEQTableBase.ColumnsDataType.Length; i++)
			{
				if (objEQTableBase.ColumnsDataType[i] == EQType.Text)
				{
					// Positions start at the top-left cell of the passed range.
					int colIndex = objRange.Column + i;
					int rowEndIndex = objRange.Row + objEQTableBase.Table.Rows.Count - 1;
					theRange = (Excel.Range)objWorksheet.get_Range(
						objWorksheet.Cells[objRange.Row, colIndex], objWorksheet.Cells[rowEndIndex, colIndex]);
					theRange.NumberFormatLocal = "@";
				} 
			}
			// One matrix assignment writes every cell in a single COM call.
			objRange.Value = BatchArithmetic.ConvertDataTableToMatrixObject(objEQTableBase.Table);
		}

		#endregion

		#region Private Methods...

		/// <summary>
		/// Convert the System.Data.DataTable to a two dimension Matrix object.
		/// </summary>
		/// <param name="dtbl">System.Data.DataTable instance.</param>
		/// <returns>The converted matrix object.</returns>
		private static object[,] ConvertDataTableToMatrixObject(DataTable dtbl)
		{
			int rowCount = dtbl.Rows.Count;
			int columnCount = dtbl.Columns.Count;
			// An empty table gives a zero-size matrix.
			object[,] matrix = new Object[rowCount, columnCount];
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					matrix[i, j] = dtbl.Rows[i][j];
				}
			}

			return matrix;
		}

		#endregion
	}
}
