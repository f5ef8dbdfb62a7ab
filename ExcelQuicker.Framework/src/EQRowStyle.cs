/*
 * Applies styles to whole worksheet rows. SetRowStyle pairs a row index with a style,
 * RemoveRowStyle clears all pairs, and Output looks up each stored row on the sheet and outputs
 * its style to it.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	public class EQRowStyle : EQRangeBase
	{
		#region Private Members...

		private EQDualCollection mRowsCollection = new EQDualCollection();

		#endregion

		#region Public Methods...

		public void SetRowStyle(int rowIndex, EQStyleBase objEQStyleBase)
		{
			EQKit.CheckPosition(rowIndex);
			mRowsCollection.Add(rowIndex, objEQStyleBase);
		}

		public void RemoveRowStyle()
		{
			mRowsCollection.RemoveAll();
		}
		#endregion

		#region Output Method...

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			System.Collections.IEnumerator enumerator = mRowsCollection.GetEnumerator();
			while(enumerator.MoveNext())
			{
				int key = (enumerator.Current as EQDualValue).Key;
				EQStyleBase objEQStyleBase 
					= (EQStyleBase)(enumerator.Current as EQDualValue).Value;
				// Indexing Rows by number returns the entire row, so the style spans every column.
				Excel.Range objRange = (Excel.Range)objWorksheet.Rows[key, Missing];
				objEQStyleBase.Output(objRange);
			}
		}

		#endregion
	}
}
