/*
 * Draws a pie chart over one data column of a bound table, optionally labeled by a second column.
 * Columns can be given by index or by name. RenderTableBase turns names into indexes and checks
 * both against the table's column count, so it must run before Output. Output then points the
 * chart at the data column's item rows and uses the label column as the first series' category
 * labels. Finally EQChart.Output places and formats the chart.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    public class EQPieChart : EQChart
    {
        /// <summary>
        /// Switches between flat and 3-D pie; any type other than xlPie reads as 3-D.
        /// </summary>
        public bool Is3DPie
        {
            set
            {
                if (value)
                {
                    this.ChartType = Excel.XlChartType.xl3DPie;
                }
                else
                {
                    this.ChartType = Excel.XlChartType.xlPie;
                }
            }
            get
            {
                if (this.ChartType == Excel.XlChartType.xlPie) return false;
                else return true;
            }
        }

        /// <summary>
        /// Stays at DefaultInt when only a name is given, until RenderTableBase resolves that name.
        /// </summary>
        private int mDataColumnIndex = EQObject.DefaultInt;        //数据列索引数
        private int mLabelColumnIndex = EQObject.DefaultInt;		//标签列索引数

        /// <summary>
        /// this() runs first and sets xlPie; the indexes are then stored unchecked and only
        /// validated when a table is bound.
        /// </summary>
        public EQPieChart(int dataColumnIndex, int labelColumnIndex)
            : this()
        {
            this.mDataColumnIndex = dataColumnIndex;
            this.mLabelColumnIndex = labelColumnIndex;
        }
        /// <summary>
        /// 构造新实例
        /// </summary>
        /// <param name="dataColumnIndex">构建饼图需要的数据列的索引</param>
        /// <exception cref="EQException"></exception>
        public EQPieChart(int dataColumnIndex) : this()
        {
            this.mDataColumnIndex = dataColumnIndex;
        }

        /// <summary>
        /// An empty name means the matching index field is used as given.
        /// </summary>
        private string mDataColumnName = string.Empty;        //数据列名
        private string mLabelColumnName = string.Empty;		//标签列名
        /// <summary>
        /// 构造新实例
        /// </summary>
        public EQPieChart() : 
            base()
        {
            this.ChartType = Excel.XlChartType.xlPie;
        }
        public EQPieChart(string dataColumnName, string labelColumnName)
            : this()
        {
            this.mDataColumnName = dataColumnName;
            this.mLabelColumnName= labelColumnName;
        }

        /// <summary>
        /// 构造新实例
        /// </summary>
        /// <param name="dataColumnName">构建饼图需要的数据列的名称</param>
        /// <exception cref="EQException"></exception>
        public EQPieChart(string dataColumnName)
            : this()
        {
            this.mDataColumnName = dataColumnName;
        }

        /// <summary>
        /// 将相关表格和本对象进行绑定
        /// </summary>
        /// <exception cref="EQException" />
        protected internal override void RenderTableBase(EQTableBase table)
        {
            base.RenderTableBase(table);

            int index = -1;
            // A name, when set, replaces the index; e.g. a column "Sales" at position 2 sets the
            // data index to 2, and an unknown name raises EQ1029 listing the table's column names.
            if (mDataColumnName != string.Empty)
            {
                index = table.Table.Columns.IndexOf(mDataColumnName);
                if (index == -1)
                {
                    throw new EQException("EQ1029", mDataColumnName, EQKit.Concat(table.TableColumnsName));
                }
                mDataColumnIndex = index;
            }
            if (mLabelColumnName != string.Empty)
            {
                index = table.Table.Columns.IndexOf(mLabelColumnName);
                if (index == -1)
                {
                    throw new EQException("EQ1030", mLabelColumnName, EQKit.Concat(table.TableColumnsName));
                }
                mLabelColumnIndex = index;
            }

            // Indexes are compared with the column count, e.g. 4 columns allow 0 to 3; an unset
            // index is skipped, and the label index is checked (EQ1033) before the data index
            // (EQ1034).
            int i = table.Table.Columns.Count;
            if (mLabelColumnIndex != EQObject.DefaultInt && mLabelColumnIndex >= i)
            {
                throw new EQException("EQ1033", base.GetType().ToString(), mLabelColumnIndex.ToString(EQKit.ObjNumberFormatInfo), i.ToString(EQKit.ObjNumberFormatInfo));
            }
            if (mDataColumnIndex != EQObject.DefaultInt && mDataColumnIndex >= i)
            {
                Type type = base.GetType();
                throw new EQException("EQ1034", type.ToString(), mDataColumnIndex.ToString(EQKit.ObjNumberFormatInfo), i.ToString(EQKit.ObjNumberFormatInfo));
            }
        }

        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            this.DoBeforeOperationEvent(objWorksheet);

            Excel.Chart chart = this.InitializeChart(objWorksheet);

            // Data is wired here only when the source is an EQTable; otherwise the chart keeps
            // what InitializeChart set.
            if (this.ChartSource is EQTable)
            {
                //本地指引用数据列
                int c = this.ChartSource.TableLeft + this.mDataColumnIndex;
                int endRow = this.ChartSource.ItemTop + this.ChartSource.Table.Rows.Count - 1;
                Excel.Range objRange = objWorksheet.get_Range(objWorksheet.Cells[this.ChartSource.ItemTop, c], objWorksheet.Cells[endRow, c]);
                // xlColumns makes the single column one series, so each item row becomes one
                // slice.
                chart.SetSourceData(objRange, Excel.XlRowCol.xlColumns);

                //本地指引用标签字段
                if (mLabelColumnIndex != EQObject.DefaultInt)
                {
                    int result = this.ChartSource.TableLeft + this.mLabelColumnIndex;
                    objRange = objWorksheet.get_Range(objWorksheet.Cells[this.ChartSource.ItemTop, result], objWorksheet.Cells[endRow, result]);
                    Excel.Series series = (Excel.Series)chart.SeriesCollection(1);
                    series.XValues = objRange;
                }
            }
            // Runs after the data is set, because it formats series 1 and positions the chart.
            base.Output(objWorksheet);

            this.DoAfterOperationEvent(objWorksheet);
        }
    }
}
