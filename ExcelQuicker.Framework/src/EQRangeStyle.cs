using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 字体与背景的修饰. Only what was set is output; the rest of the range stays as it is.
	/// </summary>
	[Serializable]
	public class EQRangeStyle : EQStyleBase
	{
		private EQBool mBold = EQBool.Default;
		private int mSize = DefaultInt;
		private string mFamily = "";
		private int mColor = DefaultInt;
		private int mBackColor = DefaultInt;

		/// <summary>
		/// 粗体
		/// </summary>
		public bool Bold
		{
			get { return EQKit.ToBool(this.mBold); }
			set { this.mBold = EQKit.ToEQBool(value); }
		}

		/// <summary>
		/// 字号(8 to 72)
		/// </summary>
		public int Size
		{
			get { return this.mSize; }
			set { this.mSize = EQKit.CheckFontSize(value); }
		}

		/// <summary>
		/// 字体名
		/// </summary>
		public string Family
		{
			get { return this.mFamily; }
			set { this.mFamily = value; }
		}

		/// <summary>
		/// 字体颜色(Excel colour index 1 to 56)
		/// </summary>
		public int Color
		{
			get { return this.mColor; }
			set { this.mColor = EQKit.CheckColorIndex(value); }
		}

		/// <summary>
		/// 背景颜色(Excel colour index 1 to 56)
		/// </summary>
		public int BackColor
		{
			get { return this.mBackColor; }
			set { this.mBackColor = EQKit.CheckColorIndex(value); }
		}

		protected internal override void Output(Excel.Range objRange)
		{
			this.DoBeforeOperationEvent(objRange);
			this.Output(objRange.Font, objRange.Interior, objRange);
			this.DoAfterOperationEvent(objRange);
		}

		/// <summary>
		/// Applies the style to the given font and interior, which may belong to the range itself
		/// or to a format condition on it.
		/// </summary>
		protected internal void Output(Excel.Font objFont, Excel.Interior objInterior, Excel.Range objRange)
		{
			if (this.mBold != EQBool.Default)
			{
				objFont.Bold = this.Bold;
			}
			if (this.mSize != DefaultInt)
			{
				objFont.Size = this.mSize;
			}
			if (this.mFamily.Length != 0)
			{
				objFont.Name = this.mFamily;
			}
			if (this.mColor != DefaultInt)
			{
				objFont.ColorIndex = this.mColor;
			}
			if (this.mBackColor != DefaultInt)
			{
				objInterior.ColorIndex = this.mBackColor;
			}
		}
	}
}
