/*
 * Holds twelve pivot subtotal switches, each stored as a tri-state EQBool and exposed as a bool in
 * which an unset value reads as false. The integer indexer reaches the same switches by number 1
 * through 12, in the order and 1-based numbering of Excel's PivotField.Subtotals array, so
 * position n here corresponds to slot n there. Reading and writing by index goes through the named
 * properties, so both routes share one set of fields.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 汇总方式
	/// </summary>
	[Serializable]
	public class EQPivotSubtotalsType : EQObject
	{
		/// <summary>
		/// Every switch below follows this pattern: setting false stores EQBool.False, so once
		/// assigned a switch never returns to Default, though both read as false.
		/// </summary>
		private EQBool mAuto = EQBool.Default;
		public bool Auto
		{
			get
			{
				return EQKit.ToBool(this.mAuto);
			}
			set
			{
				this.mAuto = EQKit.ToEQBool(value);
			}
		}
		private EQBool mSum = EQBool.Default;
		public bool Sum
		{
			get
			{
				return EQKit.ToBool(this.mSum);
			}
			set
			{
				this.mSum = EQKit.ToEQBool(value);
			}
		}
		private EQBool mCount = EQBool.Default;
		public bool Count
		{
			get
			{
				return EQKit.ToBool(this.mCount);
			}
			set
			{
				this.mCount = EQKit.ToEQBool(value);
			}
		}
		private EQBool mAverage = EQBool.Default;
		public bool Average
		{
			get
			{
				return EQKit.ToBool(this.mAverage);
			}
			set
			{
				this.mAverage = EQKit.ToEQBool(value);
			}
		}
		private EQBool mMax = EQBool.Default;
		public bool Max
		{
			get
			{
				return EQKit.ToBool(this.mMax);
			}
			set
			{
				this.mMax = EQKit.ToEQBool(value);
			}
		}
		private EQBool mMin = EQBool.Default;
		public bool Min
		{
			get
			{
				return EQKit.ToBool(this.mMin);
			}
			set
			{
				this.mMin = EQKit.ToEQBool(value);
			}
		}
		private EQBool mProduct = EQBool.Default;
		public bool Product
		{
			get
			{
				return EQKit.ToBool(this.mProduct);
			}
			set
			{
				this.mProduct = EQKit.ToEQBool(value);
			}
		}
		private EQBool mCountNums = EQBool.Default;
		public bool CountNums
		{
			get
			{
				return EQKit.ToBool(this.mCountNums);
			}
			set
			{
				this.mCountNums = EQKit.ToEQBool(value);
			}
		}
		private EQBool mStdDev = EQBool.Default;
		public bool StdDev
		{
			get
			{
				return EQKit.ToBool(this.mStdDev);
			}
			set
			{
				this.mStdDev = EQKit.ToEQBool(value);
			}
		}
		private EQBool mStdDevp = EQBool.Default;
		public bool StdDevp
		{
			get
			{
				return EQKit.ToBool(this.mStdDevp);
			}
			set
			{
				this.mStdDevp = EQKit.ToEQBool(value);
			}
		}
		private EQBool mVar = EQBool.Default;
		public bool Var
		{
			get
			{
				return EQKit.ToBool(this.mVar);
			}
			set
			{
				this.mVar = EQKit.ToEQBool(value);
			}
		}
		private EQBool mVarp = EQBool.Default;
		public bool Varp
		{
			get
			{
				return EQKit.ToBool(this.mVarp);
			}
			set
			{
				this.mVarp = EQKit.ToEQBool(value);
			}
		}
		/// <summary>
		/// Index 1 is Auto and 12 is Varp; any other index, including 0, throws EQ1004 with this
		/// object's type name and the index.
		/// </summary>
		public bool this[int index]
		{
			get
			{
				switch (index)
				{
				case 1:
					return this.Auto;
				case 2:
					return this.Sum;
				case 3:
					return this.Count;
				case 4:
					return this.Average;
				case 5:
					return this.Max;
				case 6:
					return this.Min;
				case 7:
					return this.Product;
				case 8:
					return this.CountNums;
				case 9:
					return this.StdDev;
				case 10:
					return this.StdDevp;
				case 11:
					return this.Var;
				case 12:
					return this.Varp;
				default:
					throw new EQException("EQ1004"
						, new string[]{
							this.GetType().ToString(),
							index.ToString()
																	});
				}
			}
			// Each indexed write goes through the matching property, so after it the stored value
			// is True or False, never Default.
			set
			{
				switch (index)
				{
				case 1:
					this.Auto = value;
					break;
				case 2:
					this.Sum = value;
					break;
				case 3:
					this.Count = value;
					break;
				case 4:
					this.Average = value;
					break;
				case 5:
					this.Max = value;
					break;
				case 6:
					this.Min = value;
					break;
				case 7:
					this.Product = value;
					break;
				case 8:
					this.CountNums = value;
					break;
				case 9:
					this.StdDev = value;
					break;
				case 10:
					this.StdDevp = value;
					break;
				case 11:
					this.Var = value;
					break;
				case 12:
					this.Varp = value;
					break;
				default:
					throw new EQException("EQ1004"
						, new string[]{
							this.GetType().ToString(),
							index.ToString(EQKit.ObjNumberFormatInfo)
															});
				}
			}
		}
	} // class EQPivotSubtotalsType
} // namespace ExcelQuicker.Framework
