using System;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// A three-state flag: Default means never set. Yes and No are kept for the template mode.
	/// </summary>
	[Serializable]
	public enum EQBool { Default, True, False, Yes, No }

	/// <summary>
	/// 出力形式
	/// </summary>
	[Serializable]
	public enum EQReportFormat { Excel, HTML, Spreadsheet }

	/// <summary>
	/// EQ数据类型
	/// </summary>
	[Serializable]
	public enum EQType { General, Text }

	/// <summary>
	/// 数据标签类型
	/// </summary>
	[Serializable]
	public enum EQDataLabelsType { ShowNone, ShowLabel, ShowPercent, ShowLabelAndPercent, ShowBubbleSizes, ShowValue }

	/// <summary>
	/// 柱形图类型
	/// </summary>
	[Serializable]
	public enum EQColumnChartType { Column3D, Column3DClustered, Column3DStacked, Column3DStacked100, ColumnClustered, ColumnStacked, ColumnStacked100 }

	/// <summary>
	/// 折线图类型
	/// </summary>
	[Serializable]
	public enum EQLineChartType { Line, Line3D, LineMarkers, LineMarkersStacked, LineMarkersStacked100, LineStacked, LineStacked100 }

	/// <summary>
	/// 透视表域的修饰范围
	/// </summary>
	[Serializable]
	public enum EQPivotTableSelectionMode { Default, All, LabelOnly, DataAndLabel }
}
