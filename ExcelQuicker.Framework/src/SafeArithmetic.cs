using System;
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework{
  /// <summary>
  /// 进一步做的计算的内部类。
  /// </summary>
  [Serializable]
  public class SafeArithmetic :EQObject,IBatchMode{

    /// <summary>
    /// Cells are written one at a time from the top-left cell of the given range over the whole
    /// table; an empty table writes nothing.
    /// </summary>
    public void ArithmeticOutput(Excel.Range objRange,EQTableBase objEQTableBase){
      //当前工作表
      Excel.Worksheet objWorksheet=objRange.Worksheet;
      int top=objRange.Row,left=objRange.Column;
      //当前结果集的最低行坐标
      int bottom=top+objEQTableBase.Table.Rows.Count-1;
      //当前结果集的最大列坐标
      int right=left+objEQTableBase.Table.Columns.Count-1;
      
      Excel.Range objCell=null;
      for(int i=top;i<=bottom;i++){
        for(int j=left;j<=right;j++){
          objCell=(Excel.Range)objWorksheet.Cells[i,j];
          //如果该列是字符型,则设置该单元格的格式为文本
          if(objEQTableBase.ColumnsDataType[j-left]==EQType.Text){
            // The text format has to be set before the value. Otherwise Excel converts text such
            // as leading-zero codes into numbers.
            objCell.NumberFormatLocal="@";
          }
          //设置值
          objCell.Value=objEQTableBase.Table.Rows[i-top][j-left];
        }
      }
    }

  }
}
