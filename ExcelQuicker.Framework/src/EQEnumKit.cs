/*
 * Converts between the framework's enums for data labels, column charts and line charts and the
 * matching Excel interop enums, with one static switch method per direction. Each method falls
 * back to a fixed value for any input it does not list, so an unknown value is mapped instead of
 * raising an error. The private constructor keeps the class from being instantiated.
 */
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework
{
  /// <summary>
  /// 框架枚举与Excel枚举之间的转换工具。
  /// </summary>
  public sealed class EQEnumKit
  {
    private EQEnumKit()
    {
    }

    public static Excel.XlDataLabelsType ToXlDataLabelsType(EQDataLabelsType v){
      switch(v) {
        case EQDataLabelsType.ShowNone : return Excel.XlDataLabelsType.xlDataLabelsShowNone;
        case EQDataLabelsType.ShowLabel : return Excel.XlDataLabelsType.xlDataLabelsShowLabel;
        case EQDataLabelsType.ShowPercent : return Excel.XlDataLabelsType.xlDataLabelsShowPercent;
        case EQDataLabelsType.ShowLabelAndPercent : return Excel.XlDataLabelsType.xlDataLabelsShowLabelAndPercent;
        case EQDataLabelsType.ShowBubbleSizes : return Excel.XlDataLabelsType.xlDataLabelsShowBubbleSizes;
        case EQDataLabelsType.ShowValue : return Excel.XlDataLabelsType.xlDataLabelsShowValue;
        // Any EQDataLabelsType value outside the six cases, for example one cast from an arbitrary
        // integer, becomes xlDataLabelsShowNone.
        default : return Excel.XlDataLabelsType.xlDataLabelsShowNone;
      }
    }
    
    public static EQDataLabelsType ToEQDataLabelsType(Excel.XlDataLabelsType v){
      switch(v) {
        case Excel.XlDataLabelsType.xlDataLabelsShowNone : return EQDataLabelsType.ShowNone;
        case Excel.XlDataLabelsType.xlDataLabelsShowLabel : return EQDataLabelsType.ShowLabel;
        case Excel.XlDataLabelsType.xlDataLabelsShowPercent : return EQDataLabelsType.ShowPercent;
        case Excel.XlDataLabelsType.xlDataLabelsShowLabelAndPercent : return EQDataLabelsType.ShowLabelAndPercent;
        case Excel.XlDataLabelsType.xlDataLabelsShowBubbleSizes : return EQDataLabelsType.ShowBubbleSizes;
        case Excel.XlDataLabelsType.xlDataLabelsShowValue : return EQDataLabelsType.ShowValue;
        // Excel label types with no framework counterpart also become ShowNone, so converting the
        // result back gives xlDataLabelsShowNone rather than the type that came in.
        default : return EQDataLabelsType.ShowNone;
      }
    }
    
    /// <summary>
    /// Overloaded with the line-chart version below; the argument's enum type selects the method,
    /// and both return XlChartType.
    /// </summary>
    public static Excel.XlChartType ToXlChartType(EQColumnChartType v){
      switch(v) {
        case EQColumnChartType.Column3D : return Excel.XlChartType.xl3DColumn;
        case EQColumnChartType.Column3DClustered : return Excel.XlChartType.xl3DColumnClustered;
        case EQColumnChartType.Column3DStacked : return Excel.XlChartType.xl3DColumnStacked;
        case EQColumnChartType.Column3DStacked100 : return Excel.XlChartType.xl3DColumnStacked100;
        case EQColumnChartType.ColumnClustered : return Excel.XlChartType.xlColumnClustered;
        case EQColumnChartType.ColumnStacked : return Excel.XlChartType.xlColumnStacked;
        case EQColumnChartType.ColumnStacked100 : return Excel.XlChartType.xlColumnStacked100;
        default : return Excel.XlChartType.xlColumnClustered;
      }
    }
    
    public static EQColumnChartType ToEQColumnChartType(Excel.XlChartType v){
      switch(v) {
				case  Excel.XlChartType.xlColumnClustered : return EQColumnChartType.ColumnClustered;
				case  Excel.XlChartType.xlColumnStacked : return EQColumnChartType.ColumnStacked;
				case  Excel.XlChartType.xlColumnStacked100 : return EQColumnChartType.ColumnStacked100;		
				case  Excel.XlChartType.xl3DColumnClustered : return EQColumnChartType.Column3DClustered;		
				case  Excel.XlChartType.xl3DColumnStacked : return EQColumnChartType.Column3DStacked; 
				case  Excel.XlChartType.xl3DColumnStacked100 : return EQColumnChartType.Column3DStacked100; 	
				case  Excel.XlChartType.xl3DColumn : return EQColumnChartType.Column3D;        	
				// XlChartType covers every Excel chart kind, so a bar or pie type passed in lands
				// here and reads as ColumnClustered; only the seven column types survive a round
				// trip through ToXlChartType unchanged.
				default : return EQColumnChartType.ColumnClustered;  

			}  
   }
    
    public static Excel.XlChartType ToXlChartType(EQLineChartType v){
      switch(v) {
        case EQLineChartType.Line : return Excel.XlChartType.xlLine;
        case EQLineChartType.Line3D : return Excel.XlChartType.xl3DLine;
        case EQLineChartType.LineMarkers : return Excel.XlChartType.xlLineMarkers;
        case EQLineChartType.LineMarkersStacked : return Excel.XlChartType.xlLineMarkersStacked;
        case EQLineChartType.LineMarkersStacked100 : return Excel.XlChartType.xlLineMarkersStacked100;
        case EQLineChartType.LineStacked : return Excel.XlChartType.xlLineStacked;
        case EQLineChartType.LineStacked100 : return Excel.XlChartType.xlLineStacked100;
        // Unlisted line types fall back to xlLine, the same value that Line maps to.
        default : return Excel.XlChartType.xlLine;
      }
    }
    
    public static EQLineChartType ToEQLineChartType(Excel.XlChartType v){
      switch(v) {
			  case  Excel.XlChartType.xlLineStacked : return EQLineChartType.LineStacked;
			  case  Excel.XlChartType.xlLineStacked100 : return EQLineChartType.LineStacked100;
			  case  Excel.XlChartType.xlLineMarkers : return EQLineChartType.LineMarkers;	
			  case  Excel.XlChartType.xlLineMarkersStacked : return EQLineChartType.LineMarkersStacked;
			  case  Excel.XlChartType.xlLineMarkersStacked100 : return EQLineChartType.LineMarkersStacked100;
		    case  Excel.XlChartType.xl3DLine : return EQLineChartType.Line3D;		
				// xlLine has no case of its own and reaches Line through this default, as does any
				// non-line type such as xlColumnClustered; the other six line types map back to
				// the framework values ToXlChartType produces them from.
				default : return EQLineChartType.Line; 
      }
    }
   }
}
