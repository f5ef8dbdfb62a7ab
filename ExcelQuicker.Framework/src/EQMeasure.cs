/*
 * Holds column width, row height, auto-fit and alignment settings and writes them onto an Excel
 * range. Each setting reaches Excel only if it was set: width and height start at int.MinValue,
 * auto-fit is tri-state with Default reading as false, and each alignment carries a flag that its
 * setter raises. Output applies auto-fit first and then any fixed width or height, so a fixed size
 * overrides the auto-fit result.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ExcelQuicker.Framework
{

	#region EQMeasure class.计量
	/// <summary>
	/// 逻辑上的计量纲??
	/// </summary>
	[Serializable]
	public class EQMeasure : EQStyleBase
	{
		#region 列宽
		private int mWidth = int.MinValue;
		public int Width
		{
			get
			{
				return this.mWidth;
			}
			set
			{
				// Values outside 1 through 255 throw EQ1012 and leave the previous width in place;
				// Height does the same with 1 through 409 and EQ1013.
				this.mWidth = EQKit.CheckRangeWidth(value);
			}
		}
		#endregion

		#region 行高
		private int mHeight = int.MinValue;
		public int Height
		{
			get
			{
				return this.mHeight;
			}
			set
			{
				this.mHeight = EQKit.CheckRangeHeight(value);
			}
		}
		#endregion

		#region 自动宽度
		private EQBool mAutoFitWidth = EQBool.Default;
		public bool AutoFitWidth
		{
			get
			{
				if (this.mAutoFitWidth == EQBool.True)
				{
					return true;
				}
				return false;
			}
			set
			{
				// There is no way back to Default; false is stored as EQBool.False, which Output
				// treats the same as unset.
				this.mAutoFitWidth = value ? EQBool.True
					: EQBool.False;
			}
		}
		#endregion

		#region 自动高度
		private EQBool mAutoFitHeight = EQBool.Default;
		public bool AutoFitHeight
		{
			get
			{
				if (this.mAutoFitHeight == EQBool.True)
				{
					return true;
				}
				return false;
			}
			set
			{
				this.mAutoFitHeight = value ? EQBool.True
					: EQBool.False;
			}
		}
		#endregion

		#region 水平排列
		private XlHAlign mHorizontalAlignment = XlHAlign.xlHAlignGeneral;
		public XlHAlign HorizontalAlignment
		{
			get
			{
				return this.mHorizontalAlignment;
			}
			set
			{
				this.mHorizontalAlignment = value;
				this.mHorizontalAlignmentFlag = true;
			}
		}
		#endregion

		#region 垂直排列
		private XlVAlign mVerticalAlignment = XlVAlign.xlVAlignCenter;
		public XlVAlign VerticalAlignment
		{
			get
			{
				return this.mVerticalAlignment;
			}
			set
			{
				this.mVerticalAlignment = value;
				this.mVerticalAlignmentFlag = true;
			}
		}
		#endregion

		#region flag
		/// <summary>
		/// Raised only by the alignment setters, so assigning an alignment, even to its default
		/// value, makes Output write it, while an untouched one is never written.
		/// </summary>
		private bool mHorizontalAlignmentFlag = false;
		private bool mVerticalAlignmentFlag = false;
		#endregion
		public EQMeasure()
		{
		}
		public EQMeasure(int width , int height)
		{
			this.Width = width;
			this.Height = height;
		}

		protected internal override void Output(Range objRange)
		{
			this.DoBeforeOperationEvent(objRange);

			if (this.AutoFitWidth)
			{
				objRange.Columns.AutoFit();
			}
			if (this.AutoFitHeight)
			{
				objRange.Rows.AutoFit();
			}

			// Width and Height are written only when they differ from DefaultInt, after any
			// auto-fit above.
			if(this.Width != DefaultInt)
			{
				objRange.ColumnWidth = (double)this.Width;
			}
			if(this.Height != DefaultInt)
			{
				objRange.RowHeight = (double)this.Height;
			}

			if (this.mHorizontalAlignmentFlag)
			{
				objRange.HorizontalAlignment = this.mHorizontalAlignment;
			}
			if (this.mVerticalAlignmentFlag)
			{
				objRange.VerticalAlignment = this.mVerticalAlignment;
			}

			this.DoAfterOperationEvent(objRange);
		}
	} // class EQMeasure
	#endregion
} // namespace ExcelQuicker.Framework
