/*
 * Draws a range's four outer edges and its inside vertical and horizontal lines as continuous
 * lines, in two groups that each have their own colour index and weight. Setting any property of a
 * group marks it through mOuterFlag or mInnerFlag. Output then draws only the marked groups,
 * between the before and after operation events.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 框线修饰: the outer edges and the inner lines of the range, each with a colour index and a
	/// weight. A side whose colour and weight were never set is left as it is.
	/// </summary>
	[Serializable]
	public class EQBorderStyle : EQStyleBase
	{
		private int mOuterColor = DefaultInt;
		private int mInnerColor = DefaultInt;
		/// <summary>
		/// Weights fall back to xlThin when only the colour of a group is set.
		/// </summary>
		private Excel.XlBorderWeight mOuterBorderWeight = Excel.XlBorderWeight.xlThin;
		private Excel.XlBorderWeight mInnerBorderWeight = Excel.XlBorderWeight.xlThin;
		private bool mOuterFlag;
		private bool mInnerFlag;

		public EQBorderStyle()
		{
		}

		/// <param name="outerColor">外框颜色</param>
		/// <param name="innerColor">内框颜色</param>
		public EQBorderStyle(int outerColor, int innerColor)
		{
			// Going through the properties marks both groups, so a style built this way draws both
			// outer and inner lines.
			this.OuterColor = outerColor;
			this.InnerColor = innerColor;
		}

		public int OuterColor
		{
			get { return this.mOuterColor; }
			set { this.mOuterColor = EQKit.CheckColorIndex(value); this.mOuterFlag = true; }
		}

		public int InnerColor
		{
			get { return this.mInnerColor; }
			set { this.mInnerColor = EQKit.CheckColorIndex(value); this.mInnerFlag = true; }
		}

		public Excel.XlBorderWeight OuterBorderWeight
		{
			get { return this.mOuterBorderWeight; }
			set { this.mOuterBorderWeight = value; this.mOuterFlag = true; }
		}

		public Excel.XlBorderWeight InnerBorderWeight
		{
			get { return this.mInnerBorderWeight; }
			set { this.mInnerBorderWeight = value; this.mInnerFlag = true; }
		}

		protected internal override void Output(Excel.Range objRange)
		{
			this.DoBeforeOperationEvent(objRange);
			if (this.mOuterFlag)
			{
				this.SetBorder(objRange, Excel.XlBordersIndex.xlEdgeLeft, this.mOuterColor, this.mOuterBorderWeight);
				this.SetBorder(objRange, Excel.XlBordersIndex.xlEdgeTop, this.mOuterColor, this.mOuterBorderWeight);
				this.SetBorder(objRange, Excel.XlBordersIndex.xlEdgeBottom, this.mOuterColor, this.mOuterBorderWeight);
				this.SetBorder(objRange, Excel.XlBordersIndex.xlEdgeRight, this.mOuterColor, this.mOuterBorderWeight);
			}
			if (this.mInnerFlag)
			{
				this.SetBorder(objRange, Excel.XlBordersIndex.xlInsideVertical, this.mInnerColor, this.mInnerBorderWeight);
				this.SetBorder(objRange, Excel.XlBordersIndex.xlInsideHorizontal, this.mInnerColor, this.mInnerBorderWeight);
			}
			this.DoAfterOperationEvent(objRange);
		}

		private void SetBorder(Excel.Range objRange, Excel.XlBordersIndex index, int color, Excel.XlBorderWeight weight)
		{
			Excel.Border objBorder = objRange.Borders[index];
			objBorder.LineStyle = Excel.XlLineStyle.xlContinuous;
			objBorder.Weight = weight;
			// A colour still at DefaultInt keeps the border's existing colour, while line style
			// and weight are always written.
			if (color != DefaultInt)
			{
				objBorder.ColorIndex = color;
			}
		}
	}
}
