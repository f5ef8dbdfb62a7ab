/*
 * Holds the settings of one pivot table field: its name, orientation, priority, subtotal type and
 * label, selection mode and an optional EQRangeStyle reference. Setters check values as they store
 * them. SubtotalsName must contain non-blank text, and Priority must be at least 1.
 * PivotTableSelectionMode accepts a value only when the current orientation allows it, so
 * PivotFieldOrientation must be set first.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 数据透视表的域
	/// </summary>
	[Serializable]
	public class EQPivotField : EQObject
	{
    /// <summary>
    /// 指向样式的指针.如果该指针被设置,则引用该指针指向的风格.否则按照自身定制的风格输出.如果
    /// 指针指向的风格被销毁,则引用该值的对象应该将指针设置为nil
    /// </summary> 
    private EQRangeStyle mStyle=null;

    private Excel.XlPivotFieldOrientation mPivotFieldOrientation=Excel.XlPivotFieldOrientation.xlHidden;
    private int mPriority=1;
    private string mPivotFieldName="";
    private EQPivotSubtotalsType mSubtotals=new EQPivotSubtotalsType();
    private string mSubtotalsName="";
    private EQPivotTableSelectionMode mPivotTableSelectionMode=EQPivotTableSelectionMode.Default;

    public EQPivotField(string pivotFieldName){
			// The name is stored exactly as given, without the trimming or blank check that
			// SubtotalsName applies.
			SetPivotFieldName(pivotFieldName);
    }
    
	/// <summary>
	/// 指定的汇总行的名称
	/// </summary>
    public string SubtotalsName{
			get{
				return mSubtotalsName;
			}
      set{
        // A null value throws NullReferenceException from Trim; a value such as "  Total " is
        // stored as "Total".
        if(value.Trim().Length==0){
          throw new EQException("EQ1015");
        }
			  mSubtotalsName=value.Trim();
		  }
    }
    
	/// <summary> 
	/// 透视表域的方向
	/// </summary>
    public Excel.XlPivotFieldOrientation PivotFieldOrientation{
			get{
				return mPivotFieldOrientation;
			}
			set{
        mPivotFieldOrientation=value;
      }
    }
    
	/// <summary>
	/// 分类汇总方式
	/// </summary>
    public EQPivotSubtotalsType Subtotals{
			get{
				return mSubtotals;
			}
            set{
				mSubtotals=value;
			} 
    }

	/// <summary>
    /// 有效的值为不小于1的整数,优先级确立透视表域的显示顺序
	/// </summary>
    public int Priority{
			get{
				return mPriority;
			}
			set{
        if(value<1){
				  throw new EQException("EQ1016",new string[]{value.ToString()});
        }
				mPriority=value;
			} 
    }

	/// <summary>
	/// 域的修饰风格
	/// </summary>
    public EQRangeStyle Style{
			get{
				return mStyle;
			}
			set{
				mStyle=value;
			} 
		}

	/// <summary>
	/// 设置域的名称
	/// </summary>
	protected internal void SetPivotFieldName(string pivotFieldName){
		mPivotFieldName=pivotFieldName;
	}

	/// <summary>
    /// 域名 
	/// </summary>
	public string PivotFieldName{
			get{
				return mPivotFieldName;
			}
    }

    /// <summary>
    /// 可设置的值取决于PivotFieldOrientation;PivotFieldOrientation为xlHidden时设置无效
    /// </summary>
    public EQPivotTableSelectionMode PivotTableSelectionMode
    { 
      get
      { 
        return mPivotTableSelectionMode;           
      }
      set
      {
        // With the default xlHidden orientation every value is ignored. After setting xlRowField,
        // Default is ignored and any other value is stored, while for xlDataField only LabelOnly
        // is stored. Rejected values are dropped without error, and changing the orientation later
        // does not recheck the stored mode.
        switch(PivotFieldOrientation){
          case Excel.XlPivotFieldOrientation.xlPageField :if(value==EQPivotTableSelectionMode.Default)return; break;
          case Excel.XlPivotFieldOrientation.xlColumnField :if(value==EQPivotTableSelectionMode.Default)return; break;
          case Excel.XlPivotFieldOrientation.xlRowField :if(value==EQPivotTableSelectionMode.Default)return; break;
          case Excel.XlPivotFieldOrientation.xlDataField :if(value!=EQPivotTableSelectionMode.LabelOnly)return; break;
          default :return;
        }
        mPivotTableSelectionMode=value;
      }
    }
}
}
