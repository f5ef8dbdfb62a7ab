/*
 * Describes a two-dimensional block of values written to a worksheet. It extends the single-cell
 * base with a bottom-right corner and an optional merge. When Bottom or Right is left unset, each
 * is derived from the size of the value array. Output merges or unmerges the block before handing
 * it to the range output.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// This class describes a excel range instance class.
	/// </summary>
	public class EQRange : EQCell
	{
		#region Private Members...

		/// <summary>
		/// Three-state: Default leaves the sheet's merge state untouched, True merges and False
		/// unmerges.
		/// </summary>
		private EQBool mMergeCells = EQBool.Default;
		private int mBottom = int.MinValue;
		private int mRight = int.MinValue;

		#endregion

		#region Constructors and Destructors...

		public EQRange(object[,] text) : base(text)
		{
		}

		public EQRange(object[,] text, int top, int left, bool isText) : 
			base(text, top, left, isText)
		{
		}

		public EQRange(
			object[,] text, int top, int left, int bottom, int right, bool isText) : 
			base(text, top, left, isText)
		{
			this.Bottom = bottom;
			this.Right = right;
		}

		public EQRange(object[,] text, int top, int left) : 
			base(text, top, left, true)
		{
		}

		public EQRange(
			object[,] text, int top, int left, int bottom, int right) : 
			base(text, top, left, true)
		{
			this.Bottom = bottom;
			this.Right = right;
		}

		#endregion

		#region Public Properties...

		public bool MergeCells
		{
			get
			{
				return EQKit.ToBool(this.mMergeCells);
			}
			set
			{
				this.mMergeCells = EQKit.ToEQBool(value);
			}
		}

		public new object[,] Text
		{
			get
			{
				return base.Text as object[,];
			}
		}

		public int Right
		{
			set{
				if (value < this.Left)
				{
					throw new EQException("EQ1028", 
						value.ToString(EQKit.ObjNumberFormatInfo),
						this.Left.ToString(EQKit.ObjNumberFormatInfo));
				}
				this.mRight = value;
			}
			get
			{
				// An unset right edge follows the array width, so four columns starting at Left 5
				// give Right 8.
				if (this.mRight == DefaultInt)
				{
						return this.Left + (base.Text as object[,]).GetLength(1) - 1;
				}
				return this.mRight;
			}
		}

		public int Bottom
		{
			get
			{
				// An unset bottom edge follows the array height, so three rows starting at Top 2
				// give Bottom 4.
				if (this.mBottom == DefaultInt)
				{
					return this.Top + (base.Text as object[,]).GetLength(0) - 1;
				}
				return this.mBottom;
			}
			set
			{
				// An edge above Top is rejected with EQ1027, which reports both values.
				if (value < this.Top)
				{
					throw new EQException("EQ1027", 
						value.ToString(EQKit.ObjNumberFormatInfo),
						this.Top.ToString(EQKit.ObjNumberFormatInfo));
				}
				this.mBottom = value;
			}
		}

		public int RowCount
		{
			get{return this.Bottom - this.Top + 1;}
		}

		public int ColumnCount
		{
			get{return this.Right - this.Left + 1;}
		}

		#endregion

		#region Output Method...

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			Excel.Range objRange = objWorksheet.get_Range(
				objWorksheet.Cells[this.Top, this.Left], objWorksheet.Cells[this.Bottom, this.Right]);
			
			base.DoBeforeOperationEvent(objRange);

			// The merge state is set before the range overload of Output writes the values.
			if (this.mMergeCells == EQBool.True)
			{
				objRange.MergeCells = true;
			}
			else if (this.mMergeCells == EQBool.False)
			{
				objRange.MergeCells = false;
			}

			this.Output(objRange);

			base.DoAfterOperationEvent(objRange);
		}

		#endregion
		 
	}
}
