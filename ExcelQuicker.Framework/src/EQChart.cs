/*
 * Holds the chart logic shared by every chart type. A subclass picks the chart type and is bound
 * to a source table through RenderTableBase. Its Output then calls InitializeChart to create and
 * activate a chart, fills in the series, and finally calls this class's Output. That last step
 * depends on the new chart still being Excel's ActiveChart. It applies data labels to series 1,
 * moves the chart onto the worksheet as an embedded object, then titles, styles, positions and
 * sizes it. Tri-state EQBool flags let options left unset fall back to Excel's own defaults.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    [Serializable()]
    public abstract class EQChart : EQGraphic
    {
        /// <summary>
        /// No initializer; subclass constructors set it before InitializeChart hands it to Excel.
        /// </summary>
        private Excel.XlChartType mChartType;
        private EQTableBase mChartSource = null;                //图表源数据结构
        private string mChartTitle = "";                //图表标题
        private EQBool mIsShowLegend = EQBool.Default;          //是否显示图例
        private EQBool mIsShowLegendKey = EQBool.Default;		//是否显示图例标示
        private EQBool mIsAutoText = EQBool.Default;			//是否显示名称
        private EQBool mIsShowCategoryName = EQBool.Default;		//是否显示分类名称
        private Excel.XlDataLabelsType mDataLabelsType = Excel.XlDataLabelsType.xlDataLabelsShowLabel;	//数据标签类型
        protected EQChart()
		{
		}
        protected EQTableBase ChartSource
        {
            set
            {
                mChartSource = value;
            }
            get
            {
                return mChartSource;
            }
        }
        /// <summary>
        /// 图表格式（详见枚举）
        /// </summary>
        protected Excel.XlChartType ChartType
        {
            set
            {
                mChartType = value;
            }
            get
            {
                return mChartType;
            }
        }
        /// <summary>
        /// 图表标题
        /// </summary>
        public string ChartTitle
        {
            set
            {
                mChartTitle = value;
            }
            get
            {
                return mChartTitle;
            }
        }
        /// <summary>
        /// 是否显示图例
        /// </summary>
        public bool IsShowLegend
        {
            set
            {
                mIsShowLegend = EQKit.ToEQBool(value);
            }
            get
            {
                return EQKit.ToBool(mIsShowLegend);
            }
        }
        /// <summary>
        /// 是否显示图例标示
        /// </summary>
        public bool IsShowLegendKey
        {
            set
            {
                mIsShowLegendKey = EQKit.ToEQBool(value);
            }
            get
            {
                return EQKit.ToBool(mIsShowLegendKey);
            }
        }
        /// <summary>
        /// 是否显示名称
        /// </summary>
        public bool IsAutoText
        {
            set
            {
                mIsAutoText = EQKit.ToEQBool(value);
            }
            get
            {
                return EQKit.ToBool(mIsAutoText);
            }
        }
        /// <summary>
        /// 是否显示分类名称
        /// </summary>
        public bool IsShowCategoryName
        {
            set
            {
                mIsShowCategoryName = EQKit.ToEQBool(value);
            }
            get
            {
                return EQKit.ToBool(mIsShowCategoryName);
            }
        }
        /// <summary>
        /// 数据标签类型
        /// </summary>
        public EQDataLabelsType DataLabelsType
        {
            set
            {
                mDataLabelsType = EQEnumKit.ToXlDataLabelsType(value);
            }
            get
            {
                return EQEnumKit.ToEQDataLabelsType(mDataLabelsType);
            }
        }

        /// <summary>
        /// Maps an unset flag to Missing so the COM call treats that argument as omitted; a flag
        /// that was set becomes a boxed bool.
        /// </summary>
        private object ToFlag(EQBool v)
        {
            return v == EQBool.Default ? Missing : (object)EQKit.ToBool(v);
        }

        /// <summary>
        /// Records the bound table; overrides call this first, then check their column indexes
        /// against it.
        /// </summary>
        protected internal virtual void RenderTableBase(EQTableBase table)
        {
            mChartSource = table;
        }

        protected internal Excel.Chart InitializeChart(Excel.Worksheet objWorksheet)
        {
            // Charts.Add creates a separate chart sheet in the active workbook, not on
            // objWorksheet; Output later moves it onto the sheet with Location.
            Excel.Chart objChart = (Excel.Chart)objWorksheet.Application.ActiveWorkbook.Charts.Add(Missing, Missing, Missing, Missing);

            try
            {
                // If Excel rejects the type, the COM error is replaced by EQ1032 naming the type.
                objChart.ChartType = ChartType;
            }
            catch
            {
                throw new EQException("EQ1032", ChartType.ToString());
            }

            //设置图表的数据源
            objChart.Activate();

            // Only a pivot-table source is wired here, by pointing SetSourceData at its top-left
            // cell; for other sources the subclass sets the data after this returns.
            if (this.ChartSource is EQPivotTable)
            {
                Excel.Range objRange = (Excel.Range)objWorksheet.Cells[this.ChartSource.TableTop, ChartSource.TableLeft];
                objChart.SetSourceData(objRange, Missing);
            }

            return objChart;
        }

        protected internal override void Output(Excel.Worksheet objWorksheet)
        {
            // Row and column expansion from EQGraphic happens before the chart is placed or
            // measured.
            base.Output(objWorksheet);
            // Relies on the chart from InitializeChart still being active; anything that activates
            // another chart in between would send these settings there.
            Excel.Chart ch = objWorksheet.Application.ActiveChart;
            // Only the first series gets these label settings.
            Excel.Series series1 = (Excel.Series)ch.SeriesCollection(1);
            // Flags still at EQBool.Default leave Excel's own default.
            series1.ApplyDataLabels(mDataLabelsType, ToFlag(mIsShowLegendKey), ToFlag(mIsAutoText), Missing, Missing,
                ToFlag(mIsShowCategoryName), Missing, Missing, Missing, Missing);

            // Location embeds the chart in objWorksheet as a chart object, replacing the separate
            // chart sheet.
            ch.Location(Excel.XlChartLocation.xlLocationAsObject, objWorksheet.Name);
            // Takes the chart object just placed on the sheet, the last one.
            Excel.ChartObject chartobject = (Excel.ChartObject)objWorksheet.ChartObjects(
                ((Excel.ChartObjects)objWorksheet.ChartObjects(Missing)).Count);

            //设置标题
            chartobject.Chart.HasTitle = true;
            chartobject.Chart.ChartTitle.Text = this.ChartTitle;
            // The legend is left as Excel set it unless IsShowLegend was assigned.
            if (mIsShowLegend != EQBool.Default)
            {
                chartobject.Chart.HasLegend = EQKit.ToBool(mIsShowLegend);
            }
            // The plot area is cleared of fill and border line.
            chartobject.Chart.PlotArea.Interior.ColorIndex =Excel.XlColorIndex.xlColorIndexNone;
            chartobject.Chart.PlotArea.Border.Weight = Excel.XlBorderWeight.xlThin;
            chartobject.Chart.PlotArea.Border.LineStyle =  Excel.XlLineStyle.xlLineStyleNone;
            Excel.Range range = (Excel.Range)objWorksheet.Cells[this.Top, this.Left];
            double iLeft = 0;
            double iTop = 0;
            // Range.Left and Top come back as boxed point values and are parsed with the library's
            // fixed number format, so a locale decimal separator can't break the parse; e.g. if
            // columns A and B are each 48 points wide, a chart anchored in column C gets Left 96.
            iLeft = double.Parse(range.Left.ToString(),EQKit.ObjNumberFormatInfo);
            iTop = double.Parse(range.Top.ToString(), EQKit.ObjNumberFormatInfo);
            chartobject.Left = iLeft;
            chartobject.Top = iTop;
            // Width and Height default to 320 by 240 points, inherited from EQGraphic.
            chartobject.Width = this.Width;
            chartobject.Height = this.Height;

        }
    }
}
