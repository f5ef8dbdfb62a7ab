/*
 * Builds an Excel PivotTable from a DataTable. Each table column gets a field object holding its
 * orientation, priority, subtotals and style, reached by column name through the indexer and the
 * get/set methods. Output copies the data and a header row onto a temporary sheet, creates a pivot
 * cache and table from that block at the item position, assigns field orientations in priority
 * order, applies styles and then deletes the temporary sheet. The header array supplies the names
 * Excel gives the pivot fields, while the field objects are matched by their original column name.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;

using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// This class is a pivot table instance class.
	/// </summary>
	[Serializable]
	public sealed class EQPivotTable : EQTableBase
	{
		#region Private Members...

		private string mPivotTableName = "";

		#endregion

		#region Constructors and Destructors...

		public EQPivotTable(
			string pivotTableName, System.Data.DataTable objDataTable, int top, int left) : base(objDataTable, top, left)
		{
			if (pivotTableName.Trim().Length == 0)
			{
				throw new EQException("EQ1019");
			}
			mPivotTableName = pivotTableName;
			// Headers default to the column names; the other constructor may replace them. Output
			// writes them as the header row of the pivot source, so they become Excel's field
			// names.
			PivotFieldHeaders = this.TableColumnsName;
			// One field per column, in column order, so index i in this array, PivotFieldHeaders
			// and TableColumnsName all refer to the same column.
			FieldCollection = new EQPivotField[this.TableColumnsCount];
			for (int i = 0; i < this.TableColumnsCount; i++)
			{
				this.FieldCollection[i] = new EQPivotField(this.TableColumnsName[i]);
			}
		}

		public EQPivotTable(
			string pivotTableName, string[] pivotFieldHeaders, System.Data.DataTable objDataTable, 
			int top, int left) : this(pivotTableName, objDataTable, top, left)
		{
			// Runs after the chained constructor, so the fields are already built from the column
			// names; only the display headers change, and their count must equal the column count.
			if (pivotFieldHeaders.Length!= objDataTable.Columns.Count)
			{
				throw new EQException("EQ1020", pivotFieldHeaders.Length.ToString(EQKit.ObjNumberFormatInfo), 
					objDataTable.Columns.Count.ToString(EQKit.ObjNumberFormatInfo));
			}
			PivotFieldHeaders = pivotFieldHeaders;
		}

		#endregion

		#region Private Methods...

		private string[] mPivotFieldHeaders;
		private string[] PivotFieldHeaders
		{
			get{return mPivotFieldHeaders;}
			set{mPivotFieldHeaders = value;}
		}

		private EQPivotField[] mFieldCollection;
		private EQPivotField[] FieldCollection
		{
			get{return this.mFieldCollection;}
			set{this.mFieldCollection = value;}
		}

		#endregion

		#region Public Override Properties...

		public override int ItemLeft
		{
			get
			{
				return this.TableLeft;
			}
		}

		public override int ItemTop
		{
			get
			{
				// Page fields sit in rows above the table body. With none, the table starts at
				// TableTop; otherwise it moves down by the page field count plus one, so two page
				// fields with TableTop 5 give 8.
				int offset = this.PageFieldCount;
				if (offset == 0)
				{
					return this.TableTop;
				}
				else
				{
					// +1 == titles row
					return this.TableTop + offset + 1;
				}
			}
		}

		#endregion

		#region Public Properties...

		/// <summary>
		/// Gets the PivotTable name.
		/// </summary>
		public string PivotTableName
		{
			get
			{
				return mPivotTableName;
			}
		}

		/// <summary>
		/// Gets the page field count in the PivotTable.
		/// </summary>
		public int PageFieldCount
		{
			get
			{
				return this.GetFieldCount(Excel.XlPivotFieldOrientation.xlPageField);
			}
		}

		/// <summary>
		/// Gets the column field count in the PivotTable.
		/// </summary>
		public int ColumnFieldCount
		{
			get
			{
				return this.GetFieldCount(Excel.XlPivotFieldOrientation.xlColumnField);
			}
		}

		/// <summary>
		/// Gets the row field count in the PivotTable.
		/// </summary>
		public int RowFieldCount
		{
			get
			{
				return this.GetFieldCount(Excel.XlPivotFieldOrientation.xlRowField);
			}
		}

		/// <summary>
		/// Gets the data field count in the PivotTable.
		/// </summary>
		public int DataFieldCount
		{
			get
			{
				return this.GetFieldCount(Excel.XlPivotFieldOrientation.xlDataField);
			}
		}

		/// <summary>
		/// Gets the hidden field count in the PivotTable.
		/// </summary>
		public int HiddenFieldCount
		{
			get
			{
				return this.GetFieldCount(Excel.XlPivotFieldOrientation.xlHidden);
			}
		}

		/// <summary>
		/// Hides the base Chart behind the pivot chart type; the getter returns null when the
		/// stored chart is not an EQPivotChart.
		/// </summary>
		public new EQPivotChart Chart
		{
			get{return base.Chart as EQPivotChart;}
			set{base.Chart = value;}
		}

		#endregion

		#region Private Method...

		/// <summary>
		/// Counts the fields whose orientation equals the given one by scanning every field; all
		/// five count properties use it.
		/// </summary>
		private int GetFieldCount(Excel.XlPivotFieldOrientation type)
		{
			int retFieldCount = 0;
			IEnumerator enumerator = this.FieldCollection.GetEnumerator();
			while(enumerator.MoveNext())
			{
				EQPivotField objEQPivotField = enumerator.Current as EQPivotField;
				if (objEQPivotField.PivotFieldOrientation == type)
				{
					retFieldCount++;
				}
			}
			return retFieldCount;
		}

		#endregion

		#region Public Methods...

		public EQPivotField GetPivotField(string pivotFieldName)
		{
			if (!this.CheckValidPivotFieldName(pivotFieldName))
			{
				throw new EQException("EQ1017", pivotFieldName, 
					EQKit.Concat(TableColumnsName));
			}
			for (int i = 0; i < FieldCollection.Length; i++)
			{
				if (this.FieldCollection[i].PivotFieldName == pivotFieldName)
				{
					return this.FieldCollection[i];
				}
			}
			return null;
		}

		public void SetPivotField(string pivotFieldName, EQPivotField objEQPivotField)
		{
			this[pivotFieldName] = objEQPivotField;
		}

		/// <summary>
		/// Gets or sets the PivotField of indicated PivotField name.
		/// <remarks>
		/// The property supports quick setting.
		/// ex. objPivotTable["field name"].Style = myEQPivotFieldStyle;
		/// </remarks>
		/// </summary>
		public EQPivotField this[string pivotFieldName]
		{
			get
			{
				if (!this.CheckValidPivotFieldName(pivotFieldName))
				{
					throw new EQException("EQ1017", pivotFieldName, 
						EQKit.Concat(TableColumnsName));
				}
				return this.GetPivotField(pivotFieldName);
			}
			set
			{
				if (!this.CheckValidPivotFieldName(pivotFieldName))
				{
					throw new EQException("EQ1017", pivotFieldName, 
						EQKit.Concat(TableColumnsName));
				}
				// The replacement must carry the same field name, so the mapping from name to slot
				// that Output and CreateXlPivotField rely on keeps holding.
				if (value.PivotFieldName != pivotFieldName)
				{
					throw new EQException("EQ1018", value.PivotFieldName, pivotFieldName);
				}
				for (int i = 0; i < this.FieldCollection.Length; i++)
				{
					if (this.FieldCollection[i].PivotFieldName == pivotFieldName)
					{
						this.FieldCollection[i] = value;
					}
				}
			}
		}

		/// <summary>
		/// A name is valid only if it exactly matches a DataTable column name, case-sensitively;
		/// the display headers are not checked.
		/// </summary>
		private bool CheckValidPivotFieldName(string fieldName)
		{
			foreach (string theFieldName in this.TableColumnsName)
			{
				if (theFieldName == fieldName)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Output Method...

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			base.DoBeforeOperationEvent(objWorksheet);

			// Create a new sheet, put data in it.
			Excel.Worksheet tempWorksheet = (Excel.Worksheet)(objWorksheet.Application.Worksheets.Add(
				Missing, Missing, Missing, Missing));
			tempWorksheet.Activate();
			// Data starts at row 2 so that row 1 can hold the headers Excel reads as field names;
			// with 10 rows and 3 columns the block is A2:C11.
			Excel.Range tempRange = tempWorksheet.get_Range(
				tempWorksheet.Cells[2, 1], tempWorksheet.Cells[this.Table.Rows.Count + 1, this.Table.Columns.Count]);
			BatchModeObject.ArithmeticOutput(tempRange, this);

			// Set the PivotTable data source.
			Excel.Range titleRange = tempWorksheet.get_Range(
				tempWorksheet.Cells[1, 1], tempWorksheet.Cells[1, this.Table.Columns.Count]);
			titleRange.Value = PivotFieldHeaders;

			// The source reference uses R1C1 notation and covers the headers plus the data; for a
			// sheet named Sheet4 with 10 rows and 3 columns it becomes Sheet4!R1C1:R11C3.
			string pivotCache = tempWorksheet.Name + "!";
			pivotCache += "R1C1:R" + (this.Table.Rows.Count + 1).ToString(EQKit.ObjNumberFormatInfo) + 
				"C" + this.Table.Columns.Count.ToString(EQKit.ObjNumberFormatInfo);

			objWorksheet.Activate();
			Excel.Range targetRange = (Excel.Range)objWorksheet.Cells[this.ItemTop, this.ItemLeft];
			// Excel.PivotCaches Excel.Workbook.PivotCaches()
			Excel.PivotCaches objPivotCaches = objWorksheet.Application.ActiveWorkbook.PivotCaches();
			// Excel.PivotCache Excel.PivotCaches.Add(Excel.XlPivotTableSourceType SourceType, Object SourceData)
			Excel.PivotCache objPivotCache = objPivotCaches.Add(Excel.XlPivotTableSourceType.xlDatabase, pivotCache);
			// Excel.PivotTable Excel.PivotCache.CreatePivotTable(Object TableDestination, Object TableName, Object ReadData)
			Excel.PivotTable objPivotTable 
				= objPivotCache.CreatePivotTable(targetRange, this.mPivotTableName, Missing);

			// Create PivotFields.
			CreateXlPivotField(objPivotTable);

			// Styles are applied only after every orientation has been set, because a field's data
			// and label ranges depend on where it sits in the table. Fields are fetched by header,
			// the name Excel gave them.
			for (int i = 0; i < this.FieldCollection.Length; i++)
			{
				Excel.PivotField objXlPivotField 
					= objPivotTable.PivotFields(this.PivotFieldHeaders[i]) as Excel.PivotField;
				SetPivotFieldStyle(objXlPivotField, this.FieldCollection[i]);
			}

			// Delete temporary sheet.
			tempWorksheet.Delete();
			
			base.Output(objWorksheet);
			base.DoAfterOperationEvent(objWorksheet);
		}

		private void CreateXlPivotField(Excel.PivotTable objPivotTable)
		{
			// Excel adds each field after those already given its orientation, so fields are given
			// theirs in ascending Priority; fields of equal Priority keep their column order.
			IEnumerator enumerator = this.FieldCollection.OrderBy(field => field.Priority).GetEnumerator();
			while(enumerator.MoveNext())
			{
				EQPivotField objField = enumerator.Current as EQPivotField;
				// Each field is matched by its column name, then mapped through that column's
				// index to the header Excel knows it by.
				Excel.PivotField objXlPivotField = objPivotTable.PivotFields(
					this.PivotFieldHeaders[Array.IndexOf(this.TableColumnsName, objField.PivotFieldName)]) as Excel.PivotField;
				objXlPivotField.Orientation = objField.PivotFieldOrientation;
			}	
		}

		private void SetPivotFieldStyle(
			Excel.PivotField objXlPivotField, EQPivotField objEQPivotField)
		{
			// Get out if EQPivotField object doesn't exist.
			if (objEQPivotField.Style == null)
			{
				// A field without a style keeps Excel's default formatting and subtotals.
				return;
			}

			// Get out if field type is not column or row field.
			if (objEQPivotField.PivotFieldOrientation == Excel.XlPivotFieldOrientation.xlHidden ||
				objEQPivotField.PivotTableSelectionMode == EQPivotTableSelectionMode.Default)
			{
				return;
			}
				
			//Set the Subtotal subscript.
			for (int i = 1; i <= 12; i++)
			{
				// Excel numbers its subtotal positions 1 to 12, so the loop starts at 1 and reads
				// the same indices from the field's Subtotals.
				objXlPivotField.set_Subtotals(i, objEQPivotField.Subtotals[i] );
			}
			// An empty name leaves Excel's own subtotal label in place.
			if (objEQPivotField.SubtotalsName.Length != 0)
			{
				objXlPivotField.SubtotalName = objEQPivotField.SubtotalsName;
			}

			//Set the PivotField Style.
			Excel.Range range = null;
			// The selection mode picks the cells to style: All takes the data range, LabelOnly the
			// label range, and DataAndLabel the union of both via Application.Union, which needs
			// all thirty arguments, with the unused ones passed as Missing.
			if (objEQPivotField.PivotTableSelectionMode == EQPivotTableSelectionMode.All)
			{
				range = objXlPivotField.DataRange;
			}
			else if (objEQPivotField.PivotTableSelectionMode == EQPivotTableSelectionMode.LabelOnly)
			{
				range = objXlPivotField.LabelRange;
			}
			else if (objEQPivotField.PivotTableSelectionMode == EQPivotTableSelectionMode.DataAndLabel)
			{
				range = objXlPivotField.LabelRange;
				range = range.Application.Union(range, objXlPivotField.DataRange, 
					Missing, Missing, Missing, Missing, Missing, Missing, Missing, 
					Missing, Missing, Missing, Missing, Missing, Missing, Missing,
					Missing, Missing, Missing, Missing, Missing, Missing, Missing,
					Missing, Missing, Missing, Missing, Missing, Missing, Missing);
			}
			objEQPivotField.Style.Output(range);	
				
		}

		#endregion
	}
}
