// Stand-in for Excel's object model: the enumerations the report framework uses, with Excel's own
// numbers.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlRunAutoMacro { xlAutoOpen = 1, xlAutoClose = 2, xlAutoActivate = 3, xlAutoDeactivate = 4 }
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlHtml = 44, xlXMLSpreadsheet = 46 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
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
    public enum XlChartLocation { xlLocationAsNewSheet = 1, xlLocationAsObject = 2, xlLocationAutomatic = 3 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105, xlColorIndexNone = -4142 }
    public enum XlBorderWeight { xlHairline = 1, xlThin = 2, xlMedium = -4138, xlThick = 4 }
    public enum XlLineStyle { xlContinuous = 1, xlDash = -4115, xlDot = -4118, xlDouble = -4119, xlLineStyleNone = -4142 }
    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10, xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlHAlign
    {
        xlHAlignGeneral = 1, xlHAlignFill = 5, xlHAlignJustify = -4130, xlHAlignLeft = -4131,
        xlHAlignCenter = -4108, xlHAlignRight = -4152, xlHAlignCenterAcrossSelection = 7
    }
    public enum XlVAlign { xlVAlignTop = -4160, xlVAlignCenter = -4108, xlVAlignBottom = -4107, xlVAlignJustify = -4130 }
    public enum XlDirection { xlDown = -4121, xlUp = -4162, xlToLeft = -4159, xlToRight = -4161 }
    public enum XlAutoFilterOperator { xlAnd = 1, xlOr = 2 }
    public enum XlRowCol { xlRows = 1, xlColumns = 2 }
    public enum XlPivotFieldOrientation { xlHidden = 0, xlRowField = 1, xlColumnField = 2, xlPageField = 3, xlDataField = 4 }
    public enum XlPivotTableSourceType { xlDatabase = 1, xlExternal = 2, xlConsolidation = 3 }
    public enum XlFormatConditionType { xlCellValue = 1, xlExpression = 2 }
    public enum XlFormatConditionOperator
    {
        xlBetween = 1, xlNotBetween = 2, xlEqual = 3, xlNotEqual = 4, xlGreater = 5, xlLess = 6,
        xlGreaterEqual = 7, xlLessEqual = 8
    }
}
