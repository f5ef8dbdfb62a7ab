using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 样式集: each style is output to the range in the order added.
	/// </summary>
	[Serializable]
	public class EQStyleBaseCollection : EQCollection
	{
		internal void Output(Excel.Range objRange)
		{
			foreach (EQStyleBase objEQStyleBase in this)
			{
				objEQStyleBase.Output(objRange);
			}
		}
	}

	/// <summary>
	/// 输出对象集: each object is output to the worksheet in the order added.
	/// </summary>
	[Serializable]
	public class EQRangeBaseCollection : EQCollection
	{
		internal void Output(Excel.Worksheet objWorksheet)
		{
			foreach (EQRangeBase objEQRangeBase in this)
			{
				objEQRangeBase.Output(objWorksheet);
			}
		}
	}

	/// <summary>
	/// 键与样式的对
	/// </summary>
	[Serializable]
	class EQDualValue
	{
		private int mKey;
		private EQStyleBase mValue;

		public EQDualValue(int key, EQStyleBase objEQStyleBase)
		{
			this.mKey = key;
			this.mValue = objEQStyleBase;
		}

		public int Key
		{
			get { return this.mKey; }
		}

		public EQStyleBase Value
		{
			get { return this.mValue; }
		}
	}
}
