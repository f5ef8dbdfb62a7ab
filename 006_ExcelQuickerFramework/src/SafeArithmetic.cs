using System;
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework{
  /// <summary>
  /// 进一步做的计算的内部类。
  /// </summary>
  [Serializable]
  public class SafeArithmetic :EQObject,IBatchMode{

    /// <summary>
    /// Cells are written one at a time from ItemTop/ItemLeft over the whole table; an empty table
    /// writes nothing. The range argument is used only for its worksheet.
    /// </summary>
    public void ArithmeticOutput(Excel.Range objRange,EQTableBase objEQTableBase){
      //当前工作表
      Excel.Worksheet objWorksheet=objRange.Worksheet;
      //当前结果集的最低行坐标
      int bottom=objEQTableBase.ItemTop+objEQTableBase.Table.Rows.Count-1;
      //当前结果集的最大列坐标
      int right=objEQTableBase.ItemLeft+objEQTableBase.Table.Columns.Count-1;
      
      Excel.Range objCell=null;
      for(int i=objEQTableBase.ItemTop;i<=bottom;i++){
        for(int j=objEQTableBase.ItemLeft;j<=right;j++){
          objCell=(Excel.Range)objWorksheet.Cells[i,j];
          //如果该列是字符型,则设置该单元格的格式为文本
          if(objEQTableBase.ColumnsDataType[j-objEQTableBase.ItemLeft]==EQType.Text){
            // The text format has to be set before the value. Otherwise Excel converts text such
            // as leading-zero codes into numbers.
            objCell.NumberFormatLocal="@";
          }
          //设置值
          objCell.Value=objEQTableBase.Table.Rows[i-objEQTableBase.ItemTop][j-objEQTableBase.ItemLeft];
        }
      }
    }

  }
}
