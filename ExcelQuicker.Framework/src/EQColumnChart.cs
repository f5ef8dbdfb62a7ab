/*
 * Builds a column chart from a bound table. Every series Excel put on the new chart is removed,
 * and one series is created per registered data column. Each series takes its values from that
 * column's item rows and its X labels from the label column. EQChart.Output then places and
 * formats the chart, and worksheet-level before and after events wrap the whole sequence.
 */
using System;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    public class EQColumnChart : EQSeriesChart
    {
        /// <summary>
        /// Hides the base ChartType behind the column-chart enumeration, converting in both
        /// directions through EQEnumKit.
        /// </summary>
        public EQColumnChartType ChartType
        {
            set
            {
                base.ChartType = EQEnumKit.ToXlChartType(value);
            }
            get
            {
                return EQEnumKit.ToEQColumnChartType(base.ChartType);
            }
        }

        public EQColumnChart(EQColumnChartType chartType)
        {
            this.ChartType = chartType;
        }
        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            this.DoBeforeOperationEvent(objWorksheet);

            Excel.Chart chart = this.InitializeChart(objWorksheet);

            int i;
            //删除所有系列
            for (i = ((Excel.SeriesCollection)chart.SeriesCollection(Missing)).Count; i > 0; i--)
            {
                // Always takes series 1, because each Delete shifts the remaining series down; the
                // loop only counts how many to remove.
                Excel.Series series1 = (Excel.Series)chart.SeriesCollection(1);
                series1.Delete();
            }
            //添加多个系列
            Excel.SeriesCollection iSeriesCollection = (chart.SeriesCollection(Missing) as Excel.SeriesCollection);
            for (i = 0; i < this.DataColumnIndexes.Count; i++)
            {
                iSeriesCollection.NewSeries();
            }

            //描绘本表中真正需要的字段的边际
            int c = this.ChartSource.TableLeft + this.LabelColumnIndex;
            // Item rows run from ItemTop for Rows.Count rows; e.g. ItemTop 3 with 5 rows gives
            // rows 3 to 7, and with TableLeft 2 and LabelColumnIndex 1 the label range sits in
            // column 3.
            int endRow = this.ChartSource.ItemTop + this.ChartSource.Table.Rows.Count - 1;
            Excel.Range objRange = objWorksheet.get_Range(objWorksheet.Cells[this.ChartSource.ItemTop, c], objWorksheet.Cells[endRow, c]);

            //为各个系列赋值
            //X轴
            int j = 0;
            // Series are filled in the Hashtable's enumeration order, and each entry's text
            // becomes the series name.
            IDictionaryEnumerator iDictionaryEnumerator = this.DataColumnIndexes.GetEnumerator();
            while (iDictionaryEnumerator.MoveNext())
            {
                int key = (int)iDictionaryEnumerator.Key;
                Excel.Series series2 = (Excel.Series)chart.SeriesCollection(j + 1);
                series2.Name = (iDictionaryEnumerator.Value as string);

                //Y轴
                //描绘本表中真正需要的字段的边际
                int result = key + this.ChartSource.TableLeft;
                // Data column keys are offsets from TableLeft, the same as the label index.
                Excel.Range iRange = objWorksheet.get_Range(objWorksheet.Cells[this.ChartSource.ItemTop, result], objWorksheet.Cells[endRow, result]);
                series2.Values = iRange;
                series2.XValues = objRange;

                j++;
            }

            base.Output(objWorksheet);

            this.DoAfterOperationEvent(objWorksheet);
        }
    }
}
