/*
 * Common base for tables built from a DataTable: it holds the table's top-left position, validated
 * at construction, the source DataTable and a per-column data type that starts as Text. Derived
 * tables supply ItemTop and ItemLeft and do their own layout; this class's Output only draws the
 * attached chart. Column counts, names and row counts are read live from the DataTable on each
 * access, so changes to it after construction show up in every computed position.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace ExcelQuicker.Framework
{
	#region EQTableBase
	/// <summary>
	/// 表类的基类
	/// </summary>
	[Serializable]
	public abstract class EQTableBase : EQTextBase
	{
		/// <summary>
		/// Unset reads as false; EQTable uses it to insert rows before writing instead of writing
		/// over existing cells.
		/// </summary>
		private EQBool mInsertMode = EQBool.Default;
		public bool InsertMode
		{
			get
			{
				return EQKit.ToBool(this.mInsertMode);
			}
			set
			{
				this.mInsertMode = EQKit.ToEQBool(value);
			}
		}

		/// <summary>
		/// Both are set once by the constructors, each checked to lie in 1 through 65534.
		/// </summary>
		private int
			mTableTop = int.MinValue
			, mTableLeft = int.MinValue;

		private DataTable mTable;
		public DataTable Table
		{
			get
			{
				return this.mTable;
			}
		}

		public int TableLeft
		{
			get
			{
				return this.mTableLeft;
			}
		}

		public int TableTop
		{
			get
			{
				return this.mTableTop;
			}
		}

		public string[] TableColumnsName
		{
			get
			{
				// A new array is built on every read, in column order.
				string[] rv = new string[this.TableColumnsCount];
				for (int colNum = 0; colNum < rv.Length; colNum++)
				{
					rv[colNum] = this.Table.Columns[colNum].ColumnName;
				}
				return rv;
			}
		}

		public int TableColumnsCount
		{
			get
			{
				return this.Table.Columns.Count;
			}
		}

		public int TableRowsCount
		{
			get
			{
				return this.Table.Rows.Count;
			}
		}
		private EQType[] mColumnsDataType;
		public EQType[] ColumnsDataType
		{
			get
			{
				return this.mColumnsDataType;
			}
		}

		private EQChart mChart;
		public virtual EQChart Chart
		{
			get
			{
				return this.mChart;
			}
			set
			{
				this.mChart = value;
				// The chart is rendered from this table at assignment time, not when Output runs.
				this.mChart.RenderTableBase(this);
			}
		}
		protected EQTableBase(DataTable objDataTable, int top, int left)
		{
			this.mTableTop = EQKit.CheckPosition(top);
			this.mTableLeft = EQKit.CheckPosition(left);

			this.mTable = objDataTable;
			// One entry per column, all Text until SetColumnDataType changes them.
			this.mColumnsDataType = new EQType[this.TableColumnsCount];
			for (int colNum = 0; colNum < this.mColumnsDataType.Length; colNum++)
			{
				this.mColumnsDataType[colNum] = EQType.Text;
			}
		}

		protected EQTableBase(DataGrid objDataGrid, int top, int left)
		{
			DataTable dt = null;
			try
			{
				// The cast throws when the data source is not a DataTable, wrapped here as EQ1025.
				dt = (DataTable)objDataGrid.DataSource;
			}
			catch (Exception ae)
			{
				// The cast failure is kept as the inner exception, with this type's name in the
				// message.
				throw new EQException("EQ1025"
					, ae
					, new string[]{
						this.GetType().ToString()});
			}

			this.mTableTop = EQKit.CheckPosition(top);
			this.mTableLeft = EQKit.CheckPosition(left);

			this.mTable = dt;
			this.mColumnsDataType = new EQType[this.TableColumnsCount];
			for (int colNum = 0; colNum < this.mColumnsDataType.Length; colNum++)
			{
				this.mColumnsDataType[colNum] = EQType.Text;
			}
		}
		/// <summary>
		/// 实际的行起始坐标
		/// </summary>
		public abstract int ItemTop
		{
			get;
		}

		/// <summary>
		/// 实际的列起始坐标
		/// </summary>
		public abstract int ItemLeft
		{
			get;
		}

		/// <summary>
		/// 设置某一列的数据类型,此属性影响内部数据处理
		/// </summary>
		/// <param name="index">索引</param>
		/// <param name="type">EQType</param>
		public void SetColumnDataType(int index , EQType type)
		{
			// Indexes are 0-based; out-of-range ones throw EQ1023 naming the highest valid index.
			if(index < 0 ||index >= this.TableColumnsCount)
			{
				throw new EQException("EQ1023"
					,new string[]{
									 index.ToString(EQKit.ObjNumberFormatInfo)
									 , (this.TableColumnsCount - 1).ToString(EQKit.ObjNumberFormatInfo)});
			}

			this.ColumnsDataType[index] = type;
		}

		public void SetColumnDataType(string columnName , EQType type)
		{
			// An unknown name throws EQ1024 listing every column name joined with commas; a known
			// name is resolved to its ordinal and handled by the index overload.
			if(!this.Table.Columns.Contains(columnName))
			{
				throw new EQException("EQ1024"
					,new string[]{ columnName , EQKit.Concat(this.TableColumnsName)});
			}

			this.SetColumnDataType(this.Table.Columns[columnName].Ordinal , type);
		}

		/// <summary>
		/// how to prcessing the database column
		/// </summary>
		private IBatchMode mBatchModeObject
			= new BatchArithmetic();
		/// <summary>
		/// process type on the DataBase's column
		/// </summary>
		public IBatchMode BatchModeObject
		{
			get
			{
				return this.mBatchModeObject;
			}
			// Replacing this changes how EQTable handles its data cells, since its Output passes
			// the data range and the table to this object.
			set
			{
				this.mBatchModeObject = value;
			}
		}

		/// <summary>
		/// 输出数据到EXCEL
		/// </summary>
		/// <param name="objWorksheet"></param>
		internal protected override void Output(Worksheet objWorksheet)
		{	
			// Without a chart this output does nothing.
			if(this.mChart != null)
			{
				this.mChart.Output(objWorksheet);
			}
		}
	} // class EQTableBase
	#endregion
} // namespace ExcelQuicker.Framework
