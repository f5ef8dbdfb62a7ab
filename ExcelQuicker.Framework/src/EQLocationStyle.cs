/*
 * Applies a collection of styles to one rectangular block of worksheet cells given by top, left,
 * bottom and right positions. Each coordinate passes through EQKit.CheckPosition when it is set.
 * Output builds the range from the two corner cells and hands it to the style collection.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// The EQLocationStyle class is applying style class in excel range.
	/// </summary>
	public class EQLocationStyle  : EQRangeBase
	{
		#region Private Members...

		private int mTop = int.MinValue;
		private int mBottom = int.MinValue;
		private int mLeft = int.MinValue;
		private int mRight = int.MinValue;

		/// <summary>
		/// Created once per instance and exposed read-only, so AddStyle and callers of Style.Add
		/// fill the same collection.
		/// </summary>
		private EQStyleBaseCollection mStyle = new EQStyleBaseCollection();

		#endregion

		#region Constructors and Destructors...
		
		public EQLocationStyle(int top, int left, int bottom, int right)
		{
			this.Top = top;
			this.Left = left;
			this.Bottom = bottom;
			this.Right = right;
		}

		/// <summary>
		/// A single-cell block: bottom and right copy top and left, so (3, 2) styles only cell B3.
		/// </summary>
		public EQLocationStyle(int top, int left)
		{
			this.Top = top;
			this.Left = left;
			this.Bottom = top;
			this.Right = left;
		}

		#endregion

		#region Public Properties...

		public EQStyleBaseCollection Style
		{
			get
			{
				return mStyle;
			}
		}

		public int Top
		{
			get
			{
				return mTop;
			}
			set
			{
				mTop = EQKit.CheckPosition(value);
			}
		}

		public int Bottom
		{
			get
			{
				return mBottom;
			}
			set
			{
				mBottom = EQKit.CheckPosition(value);
			}
		}

		public int Right
		{
			get
			{
				return mRight;
			}
			set
			{
				mRight = EQKit.CheckPosition(value);
			}
		}

		public int Left
		{
			set
			{
				mLeft = EQKit.CheckPosition(value);
			}
			get
			{
				return mLeft;
			}
		}
		#endregion

		#region Output Method...

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			// Cells takes row then column, so Top and Bottom pick rows while Left and Right pick
			// columns.
			Excel.Range objRange = objWorksheet.get_Range(
				objWorksheet.Cells[this.Top, this.Left], objWorksheet.Cells[this.Bottom, this.Right]);
			this.Style.Output(objRange);
		}

		#endregion

		#region Public Methods...

		public void AddStyle(EQStyleBase objEQStyleBase)
		{
			this.Style.Add(objEQStyleBase);
		}

		#endregion
	}
}
