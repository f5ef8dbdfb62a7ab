/*
 * Writes a DataTable to a worksheet as a block of header rows followed by data rows, then layers
 * styles onto it. Header rows stack down from TableTop, data starts at ItemTop just below them,
 * and columns run from TableLeft with one worksheet column per DataTable column. Headers, column
 * styles, merged columns and cell styles are only collected until Output runs, which hands the
 * data to the batch mode object and then applies merges, plain styles, headers, filter, measures,
 * column styles, alternate rows, conditional styles and cell styles in that order, so a later step
 * can overwrite an earlier one on the same cells.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ExcelQuicker.Framework
{
	#region EQTable,普通表
	/// <summary>
	/// 表类
	/// </summary>
	/// <remarks>
	/// 请参见模型定义声明，类型图例请在类图的名称空间中选择
	/// class node <b>EQTable</b>.可参见<A HREF="/Model/EQReport/EQReport.zargo" target="blank">模型定义</A>
	/// </remarks>
	/// <seealso cref="ExcelQuicker.Framework.EQTableBase"/>
	[Serializable]
	public sealed class EQTable : EQTableBase
	{
		private EQStyleBaseCollection mAlternativeItemStyle
			= new EQStyleBaseCollection();
		public EQStyleBaseCollection AlternativeItemStyle
		{
			get
			{
				return this.mAlternativeItemStyle;
			}
		}

		public void AddAlternativeItemStyle(EQStyleBase objEQStyleBase)
		{
			this.mAlternativeItemStyle.Add(objEQStyleBase);
		}

		/// <summary>
		/// Header rows in the order they were added; each one pushes ItemTop down by one row.
		/// </summary>
		private EQRangeBaseCollection mHeaders
			= new EQRangeBaseCollection();

		/// <summary>
		/// 列样式
		/// </summary>
		private EQDualCollection mColumnStyle
			= new EQDualCollection();

		private EQBool mIsSupportList = EQBool.Default;
		public bool IsSupportList
		{
			get
			{
				return EQKit.ToBool(this.mIsSupportList);
			}
			set
			{
				this.mIsSupportList = EQKit.ToEQBool(value);
			}
		}
		#region 控制整表的属性
		/// <summary>
		/// Column numbers counted from 1 at ItemLeft; Output merges runs of equal values down each
		/// listed column.
		/// </summary>
		private System.Collections.Generic.List<int> mAutoMergedColumns
			= new System.Collections.Generic.List<int>();
		public System.Collections.Generic.List<int> AutoMergedColumns
		{
			get
			{
				return this.mAutoMergedColumns;
			}
		}
		#endregion
		/// <summary>
		/// 某一行，某一列的样式
		/// </summary>
		private EQDualCollection mSpecialCellStyle
			= new EQDualCollection();
		public EQTable(System.Data.DataTable objDataTable , int top , int left) 
			: base(objDataTable , top , left)
		{
		}
		public EQTable(System.Web.UI.WebControls.DataGrid objDataGrid , int top , int left) 
			: base(objDataGrid , top , left)
		{
		}
		/// <summary>
		/// 获取实际的列起始坐标
		/// </summary>
		public override int ItemLeft
		{
			get
			{
				return this.TableLeft;
			}
		}

		/// <summary>
		/// 获取实际的列结束坐标
		/// </summary>
		public int ItemRight
		{
			get
			{
				// E.g. TableLeft 2 with 4 columns gives columns 2 through 5, so ItemRight is 5.
				return this.ItemLeft + this.TableColumnsCount - 1;
			}
		}

		/// <summary>
		/// 获取实际的行起始坐标
		/// </summary>
		public override int ItemTop
		{
			get
			{
				// E.g. TableTop 3 with two header rows puts the first data row on row 5.
				return this.TableTop + this.HeaderCount;
			}
		}

		/// <summary>
		/// 获取实际的行结束坐标
		/// </summary>
		public int ItemBottom
		{
			get
			{
				// With ItemTop 5 and ten data rows this is row 14; a table with no rows gives
				// ItemTop - 1.
				return this.ItemTop + this.Table.Rows.Count - 1;
			}
		}
		public int HeaderCount
		{
			get
			{
				return this.mHeaders.Count;
			}
		}
		public void AddHeader(EQTableHeader objEQTableHeader)
		{
			// Each header is laid out on the next free row before the count check, so headers
			// stack in the order they are added; a header whose cell count differs from the column
			// count has already been prepared but is not kept.
			objEQTableHeader.Prepare(this.TableTop + this.HeaderCount , this.TableLeft);
			if(this.TableColumnsCount != objEQTableHeader.CellCount)
			{
				throw new EQException("EQ1021"
					, new string[]{
						objEQTableHeader.CellCount.ToString(EQKit.ObjNumberFormatInfo),
						TableColumnsCount.ToString(EQKit.ObjNumberFormatInfo)});	
			}
			this.mHeaders.Add(objEQTableHeader);
		}

		public void AddHeader(string[] headerText)
		{
			EQTableHeader header = new EQTableHeader();
			header.Add(headerText);
			this.AddHeader(header);
		}

		public void AddHeader(string[] headerText , EQRangeStyle objEQRangeStyle)
		{
			EQTableHeader header = new EQTableHeader();
			EQStyleBaseCollection styles = new EQStyleBaseCollection();
			styles.Add(objEQRangeStyle);
			header.Add(headerText , styles);
			this.AddHeader(header);
		}

		public override EQChart Chart
		{
			get
			{
				return base.Chart;
			}
			set
			{
				// Pivot charts are refused here, before the base setter renders the chart against
				// this table.
				if(value is EQPivotChart)
				{
					throw new EQException("EQ1031");
				}
				base.Chart = value;
			}
		}

		/// <summary>
		/// 设置列样式
		/// </summary>
		/// <param name="columnIndex"></param>
		/// <param name="objEQStyleBase"></param>
		public void SetColumnStyle(int columnIndex , EQStyleBase objEQStyleBase)
		{
			if(columnIndex >= this.TableColumnsCount || columnIndex < 0)
			{
				throw new EQException("EQ1022"
					,new string[]{columnIndex.ToString(EQKit.ObjNumberFormatInfo)
									 , (this.TableColumnsCount - 1).ToString(EQKit.ObjNumberFormatInfo)});
			}

			// Stored under the absolute worksheet column, so Output uses the key directly as a
			// column number.
			this.mColumnStyle.Add(columnIndex + this.TableLeft , objEQStyleBase);
		}

		public void ClearColumnStyle()
		{
			this.mColumnStyle.RemoveAll();
		}

		/// <summary>
		/// 设置特殊行列样式
		/// </summary>
		/// <param name="rowIndex">行</param>
		/// <param name="columnIndex">列</param>
		/// <param name="objEQStyleBase">样式</param>
		public void SetCellStyle(int rowIndex , int columnIndex , EQStyleBase objEQStyleBase)
		{
			if(columnIndex >= this.TableColumnsCount || columnIndex < 0
				||rowIndex >= this.TableRowsCount || rowIndex < 0)
			{
				throw new EQException("EQ1022"
					,new string[]{columnIndex.ToString(EQKit.ObjNumberFormatInfo)
									 , (this.TableColumnsCount - 1).ToString(EQKit.ObjNumberFormatInfo)});
			}

			// Packs row and column into one key, e.g. with 4 columns row 2, column 3 gives 11;
			// Output unpacks it with division and remainder. The error message reports only the
			// column.
			this.mSpecialCellStyle.Add(rowIndex * this.TableColumnsCount + columnIndex , objEQStyleBase);
		}

		/// <summary>
		/// 设置特殊行列样式的颜色方法
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <param name="columnIndex"></param>
		/// <param name="ColorIndex"></param>
		public void SetCellColor(int rowIndex , int columnIndex , int ColorIndex)
		{
			if(columnIndex >= this.TableColumnsCount || columnIndex < 0
				||rowIndex >= this.TableRowsCount || rowIndex < 0)
			{
				throw new EQException("EQ1022"
					,new string[]{columnIndex.ToString(EQKit.ObjNumberFormatInfo)
									 , (this.TableColumnsCount - 1).ToString(EQKit.ObjNumberFormatInfo)});
			}

			EQRangeStyle style = new EQRangeStyle();
			// The color index is checked against 1 through 56 before the style is stored under the
			// same key SetCellStyle would use.
			style.BackColor = EQKit.CheckColorIndex(ColorIndex);
			this.mSpecialCellStyle.Add(rowIndex * this.TableColumnsCount
				+ columnIndex , style);
		}

		public void ClearCellStyle()
		{
			this.mSpecialCellStyle.RemoveAll();
		}

		internal protected override void Output(Worksheet objWorksheet)
		{
			Range rng = null;
			if(this.InsertMode) //非覆盖模式
			{
				// Inserting at TableTop once per header and data row pushes existing content down,
				// so the table lands on freshly inserted rows.
				rng = objWorksheet.Rows[this.TableTop , Type.Missing] as Range;
				int intRowCount = this.ItemBottom - this.TableTop + 1;
				for(int rowLoop = 0 ;rowLoop < intRowCount ;rowLoop++)
				{
					rng.Insert(XlDirection.xlDown);
				}
			}

			this.DoBeforeOperationEvent(objWorksheet);
			// Data cells only, without the header rows.
			rng = objWorksheet.get_Range(
				objWorksheet.Cells[this.ItemTop , this.ItemLeft]
				, objWorksheet.Cells[this.ItemBottom , this.ItemRight]) as Range;

			this.BatchModeObject.ArithmeticOutput(rng , this);

			object oneValue;
			Range tempRng;
			foreach(int i in this.AutoMergedColumns)
			{
				// E.g. ItemLeft 2 and entry 1 give worksheet column 2; entries that map outside 1
				// through ItemRight are ignored.
				int columnNumber = i + this.ItemLeft - 1;
				if(columnNumber > 0 && columnNumber <= this.ItemRight)
				{
					// Each pass starts a run at intRow and jumps to the first row that did not
					// match, so every data row is visited once.
					for(int intRow = this.ItemTop , intNextRow ; intRow <= this.ItemBottom ; intRow = intNextRow)
					{
						intNextRow = intRow + 1;
						Range rangeMerge = (Range)objWorksheet.Cells[intRow , columnNumber];
						for(;intNextRow <= this.ItemBottom; intNextRow ++)
						{
							// A run ends at an empty cell or a differing value, so empty cells
							// never merge; e.g. A, A, B merges the two A rows and leaves B alone.
							if(((Range)objWorksheet.Cells[intNextRow , columnNumber]).Value == null 
								|| !((Range)objWorksheet.Cells[intNextRow , columnNumber]).Value.Equals(rangeMerge.Value))
								break;
						}
						if((intNextRow - intRow) > 1)
						{
							oneValue = rangeMerge.Value;
							tempRng = objWorksheet.get_Range(
								objWorksheet.Cells[intRow , columnNumber]
								, objWorksheet.Cells[intNextRow - 1 , columnNumber])as Range;
							// The value is saved, the cells cleared, merged and the value written
							// back, so the merged cell shows it once, centred.
							tempRng.ClearContents();
							tempRng.MergeCells = true;
							tempRng.Value = oneValue;
							tempRng.HorizontalAlignment = XlHAlign.xlHAlignCenter;
							tempRng.VerticalAlignment = XlVAlign.xlVAlignCenter;
							tempRng.Font.Color = 5;
						}
					}
				}
			}

			rng = objWorksheet.get_Range(
				objWorksheet.Cells[this.TableTop , this.TableLeft]
				, objWorksheet.Cells[this.ItemBottom , this.ItemRight]) as Range;

			// Plain table styles go first over headers and data; measures and conditional styles
			// are held back for later passes.
			foreach (object obj in this.Style)
			{
				if (!(obj is EQMeasure) && !(obj is EQConditionalRangeStyle))
				{
					(obj as EQStyleBase).Output(rng);
				}
			}

			// Headers are written after the plain styles, so their own formatting wins on the
			// header rows.
			this.mHeaders.Output(objWorksheet);

			if(this.IsSupportList)
			{
				int AutoFilterDisplayRng;
				// With headers the filter range starts on the last header row, so the filter
				// buttons sit on that row; without headers they sit on the first data row.
				if (this.HeaderCount == 0)
				{
					AutoFilterDisplayRng = this.ItemTop;
				}
				else
				{
					AutoFilterDisplayRng = this.ItemTop - 1;
				}
				rng = objWorksheet.get_Range(
					objWorksheet.Cells[AutoFilterDisplayRng , this.ItemLeft]
					, objWorksheet.Cells[this.ItemBottom , this.ItemRight]) as Range;
				rng.AutoFilter(1, Type.Missing, XlAutoFilterOperator.xlAnd,Type.Missing , Type.Missing);
			}

			rng = objWorksheet.get_Range(
				objWorksheet.Cells[this.TableTop , this.TableLeft]
				, objWorksheet.Cells[this.ItemBottom , this.ItemRight]) as Range;

			// Measures run after both data and headers are written, so an auto-fit also sizes for
			// header text.
			foreach (object obj in this.Style)
			{
				if (obj is EQMeasure)
				{
					(obj as EQMeasure).Output(rng);
				}
			}

			int columnLoop = DefaultInt;
			EQStyleBase style = null;
			foreach(EQDualValue dv in this.mColumnStyle)
			{
				columnLoop = dv.Key;
				style = dv.Value as EQStyleBase;
				// Each column style covers only the data rows of its column.
				rng = objWorksheet.get_Range(
					objWorksheet.Cells[this.ItemTop , columnLoop]
					, objWorksheet.Cells[this.ItemBottom , columnLoop]) as Range;

				style.Output(rng);
			}

			int rowIndex = this.TableTop;
			while(rowIndex <= this.ItemBottom)
			{
				// Header rows give a negative difference, whose remainder is never 1 in C#, so
				// only every second data row is styled; with ItemTop 5 that is rows 6, 8, 10 and
				// so on.
				if( (rowIndex - this.ItemTop)% 2 == 1)
				{
					rng = objWorksheet.get_Range(
						objWorksheet.Cells[rowIndex, this.ItemLeft]
						, objWorksheet.Cells[rowIndex , this.ItemRight]) as Range;
					this.AlternativeItemStyle.Output(rng);
				}

				rowIndex ++;
			}

			rng = objWorksheet.get_Range(
				objWorksheet.Cells[this.TableTop , this.TableLeft]
				, objWorksheet.Cells[this.ItemBottom , this.ItemRight]) as Range;

			// Conditional styles are applied over the whole table after all the fixed formatting
			// above.
			foreach (object obj in this.Style)
			{
				if (obj is EQConditionalRangeStyle)
				{
					(obj as EQConditionalRangeStyle).Output(rng);
				}
			}

			int cellRow = DefaultInt;
			style = null;
			// Cell styles come last, so they override every earlier style on their cell.
			foreach(EQDualValue dv in this.mSpecialCellStyle)
			{
				// This unpacks the key built by SetCellStyle and adds ItemTop, so row 0 is the
				// first data row below any headers.
				cellRow = (int)(dv.Key / this.TableColumnsCount) + this.ItemTop;
				// E.g. key 11 with 4 columns gives a column offset of 3 from TableLeft.
				columnLoop = (int)(dv.Key % this.TableColumnsCount) + this.TableLeft;
				style = dv.Value as EQStyleBase;
				rng = objWorksheet.get_Range(
					objWorksheet.Cells[cellRow , columnLoop]
					, objWorksheet.Cells[cellRow , columnLoop]) as Range;

				style.Output(rng);
			}


			// The base output draws the chart, if one is set, after the table is fully formatted.
			base.Output(objWorksheet);
			this.DoAfterOperationEvent(objWorksheet);
		}
	}
	#endregion
} // namespace ExcelQuicker.Framework
