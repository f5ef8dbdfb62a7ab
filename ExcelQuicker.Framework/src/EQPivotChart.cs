using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 数据透视图: the chart of a pivot table, bound to it through InitializeChart.
	/// </summary>
	[Serializable]
	public class EQPivotChart : EQChart
	{
		public EQPivotChart()
		{
			this.ChartType = Excel.XlChartType.xlColumnClustered;
		}

		protected internal override void Output(Excel.Worksheet objWorksheet)
		{
			this.DoBeforeOperationEvent(objWorksheet);
			this.InitializeChart(objWorksheet);
			base.Output(objWorksheet);
			this.DoAfterOperationEvent(objWorksheet);
		}
	}
}
