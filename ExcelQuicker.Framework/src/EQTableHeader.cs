using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 表头: one row of header cells, placed by the table that it is added to.
	/// </summary>
	[Serializable]
	public class EQTableHeader : EQRangeBase
	{
		private EQRangeBaseCollection mCells = new EQRangeBaseCollection();

		/// <summary>
		/// 表头单元格数
		/// </summary>
		public int CellCount
		{
			get { return this.mCells.Count; }
		}

		/// <summary>
		/// 添加表头文字, one cell each, stored as text.
		/// </summary>
		public void Add(string[] headerText)
		{
			foreach (string text in headerText)
			{
				this.mCells.Add(new EQCell(text, true));
			}
		}

		/// <summary>
		/// 添加表头文字, each cell with the given styles.
		/// </summary>
		public void Add(string[] headerText, EQStyleBaseCollection styles)
		{
			foreach (string text in headerText)
			{
				EQCell cell = new EQCell(text, true);
				foreach (EQStyleBase style in styles)
				{
					cell.AddStyle(style);
				}
				this.mCells.Add(cell);
			}
		}

		/// <summary>
		/// Places the cells on row top, from column left rightwards.
		/// </summary>
		internal void Prepare(int top, int left)
		{
			for (int i = 0; i < this.mCells.Count; i++)
			{
				EQCell cell = this.mCells[i] as EQCell;
				cell.SetTop(top);
				cell.SetLeft(left + i);
			}
		}

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			this.DoBeforeOperationEvent(objWorksheet);
			this.mCells.Output(objWorksheet);
			this.DoAfterOperationEvent(objWorksheet);
		}
	}
}
