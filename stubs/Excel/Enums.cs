// Stand-in for Excel's object model: the enumeration values the report framework uses, with
// Excel's own numbers.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlRunAutoMacro { xlAutoOpen = 1 }
    public enum XlFileFormat { xlHtml = 44 }
    public enum XlSourceType { xlSourceSheet = 1 }
    public enum XlHtmlType { xlHtmlCalc = 1 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlDataLabelsType
    {
        xlDataLabelsShowNone = -4142, xlDataLabelsShowValue = 2, xlDataLabelsShowPercent = 3,
        xlDataLabelsShowLabel = 4, xlDataLabelsShowLabelAndPercent = 5, xlDataLabelsShowBubbleSizes = 6
    }
    public enum XlChartType
    {
        xl3DColumn = -4100, xlColumnClustered = 51, xlColumnStacked = 52, xlColumnStacked100 = 53,
        xl3DColumnClustered = 54, xl3DColumnStacked = 55, xl3DColumnStacked100 = 56,
        xlLine = 4, xl3DLine = -4101, xlLineStacked = 63, xlLineStacked100 = 64, xlLineMarkers = 65,
        xlLineMarkersStacked = 66, xlLineMarkersStacked100 = 67, xlPie = 5, xl3DPie = -4102
    }
    public enum XlChartLocation { xlLocationAsObject = 2 }
    public enum XlColorIndex { xlColorIndexNone = -4142 }
    public enum XlBorderWeight { xlThin = 2 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlHAlign { xlHAlignGeneral = 1, xlHAlignLeft = -4131, xlHAlignCenter = -4108, xlHAlignRight = -4152 }
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlDirection { xlDown = -4121 }
    public enum XlAutoFilterOperator { xlAnd = 1 }
    public enum XlRowCol { xlColumns = 2 }
    public enum XlPivotFieldOrientation { xlHidden = 0, xlRowField = 1, xlColumnField = 2, xlPageField = 3, xlDataField = 4 }
    public enum XlPivotTableSourceType { xlDatabase = 1 }
    public enum XlFormatConditionType { xlCellValue = 1 }
    public enum XlFormatConditionOperator { xlEqual = 3 }
}
