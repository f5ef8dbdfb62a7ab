/*
 * Supplies ready-made alignment, border, font, background and column-width settings as static
 * properties, plus two methods that derive table styles from a given style. Each property creates
 * its object on first read and returns that same instance on every later read, so a change made
 * through one caller is seen by all the others. To vary a shared style, pass it to
 * CreateTableHeaderStyle or CreateAlternativeItemStyle, which set properties on the object
 * returned by Copy instead of on the argument.
 */
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework
{
  public sealed class EQStyleFactory
	{
    //防止外界实例化该类,该类为静态类
    private EQStyleFactory(){}

    //居中对齐
		private static EQAlignment mAlignCenter=null;
    //左对齐
		private static EQAlignment mAlignLeft=null;
    //右对齐
		private static EQAlignment mAlignRight=null;

		/// <summary>
		/// 水平居中对齐
		/// </summary>
		public static EQAlignment AlignCenter{
			get{
				// Nothing is built until the first read; the three alignment properties differ
				// only in the XlHAlign value passed in.
				if(mAlignCenter==null){
          mAlignCenter=new EQAlignment(Excel.XlHAlign.xlHAlignCenter);
				}
        return mAlignCenter;
			}
		}

		public static EQAlignment AlignLeft{
			get{
				if(mAlignLeft==null){
          mAlignLeft=new EQAlignment(Excel.XlHAlign.xlHAlignLeft);
				}
        return mAlignLeft;
			}
		}

		public static EQAlignment AlignRight{
			get{
				if(mAlignRight==null){
          mAlignRight=new EQAlignment(Excel.XlHAlign.xlHAlignRight);
				}
        return mAlignRight;
			}
		}
		


		private static EQBorderStyle mBlackAndBlackBorder=null;
		/// <summary>
		/// 框线修饰,黑色外框,细线.
		/// 内框也为黑色
		/// </summary>
		public static EQBorderStyle BlackAndBlackBorder{
			get{
				if(mBlackAndBlackBorder==null){
					// The two numbers are Excel colour-index values for the outer and inner
					// border: black (1) outside and inside.
					mBlackAndBlackBorder=new EQBorderStyle(1,1);
					// The weights are set only when the instance is created and later reads skip
					// this block, so a caller that changes them changes them for every user of
					// BlackAndBlackBorder.
					mBlackAndBlackBorder.InnerBorderWeight=Excel.XlBorderWeight.xlThin;
					mBlackAndBlackBorder.OuterBorderWeight=Excel.XlBorderWeight.xlThin;
				}
				return mBlackAndBlackBorder;
			}
		}
		private static EQBorderStyle mBlackAndGrayBorder=null;
		/// <summary>
		/// 框线修饰,黑色外框,细线.
		/// 内框为灰色.
		/// </summary>
		public static EQBorderStyle BlackAndGrayBorder{
			get{
				if(mBlackAndGrayBorder==null){
					// Black (1) outside, gray (48) inside.
					mBlackAndGrayBorder=new EQBorderStyle(1,48);
					// These are the same thin weights as BlackAndBlackBorder; the two border
					// styles differ only in the inner colour index.
					mBlackAndGrayBorder.InnerBorderWeight=Excel.XlBorderWeight.xlThin;
					mBlackAndGrayBorder.OuterBorderWeight=Excel.XlBorderWeight.xlThin;
				}
				return mBlackAndGrayBorder;
			}
		}
    
		private static EQBorderStyle mOuterBorder=null;
		/// <summary>
		/// 框线修饰,外框黑色,细线.
		/// </summary>
		public static EQBorderStyle OuterBorder{
			get{
				if(mOuterBorder==null){
					// Only the outer colour and weight are set here; the inner border keeps
					// whatever the parameterless EQBorderStyle constructor gives it.
					mOuterBorder=new EQBorderStyle();
					mOuterBorder.OuterColor=1;
					mOuterBorder.OuterBorderWeight=Excel.XlBorderWeight.xlThin;
				}
				return mOuterBorder;
			}
		}

		private static EQRangeStyle mReportTitleStyle0=null;
		/// <summary>
		/// 报表标题0,粗体,20号字体.
		/// </summary>
		public static EQRangeStyle ReportTitleStyle0{
			get{
				if(mReportTitleStyle0==null){
					// The four title styles are bold with colour index 1 and form two pairs by
					// size, 20 and 24; within each pair only Family differs, Arial or Times New
					// Roman.
					mReportTitleStyle0=new EQRangeStyle();
					mReportTitleStyle0.Bold=true;
					mReportTitleStyle0.Size=20;
					mReportTitleStyle0.Family="Arial";
					mReportTitleStyle0.Color=1;
				}
				return mReportTitleStyle0;
			}
		}
		private static EQRangeStyle mReportTitleStyle1=null;
		/// <summary>
		/// 报表标题1,粗体,20号字体.
		/// </summary>
		public static EQRangeStyle ReportTitleStyle1{
			get{
				if(mReportTitleStyle1==null){
					mReportTitleStyle1=new EQRangeStyle();
					mReportTitleStyle1.Bold=true;
					mReportTitleStyle1.Size=20;
					mReportTitleStyle1.Family="Times New Roman";
					mReportTitleStyle1.Color=1;
				}
				return mReportTitleStyle1;
			}
		}
		private static EQRangeStyle mReportTitleStyle2=null;
		/// <summary>
		/// 报表标题2,粗体,24号字体
		/// </summary>
		public static EQRangeStyle ReportTitleStyle2{
			get{
				if(mReportTitleStyle2==null){
					mReportTitleStyle2=new EQRangeStyle();
					mReportTitleStyle2.Bold=true;
					mReportTitleStyle2.Size=24;
					mReportTitleStyle2.Family="Arial";
					mReportTitleStyle2.Color=1;
				}
				return mReportTitleStyle2;
			}
		}
		private static EQRangeStyle mReportTitleStyle3=null;
		/// <summary>
		/// 报表标题3,粗体,24号字体.
		/// </summary>
		public static EQRangeStyle ReportTitleStyle3{
			get{
				if(mReportTitleStyle3==null){
					mReportTitleStyle3=new EQRangeStyle();
					mReportTitleStyle3.Bold=true;
					mReportTitleStyle3.Size=24;
					mReportTitleStyle3.Family="Times New Roman";
					mReportTitleStyle3.Color=1;
				}
				return mReportTitleStyle3;
			}
		}


		private static EQRangeStyle mCommonTextStyle0=null;
		/// <summary>
		/// 常规文本,9号Arial字体.
		/// </summary>
		public static EQRangeStyle CommonTextStyle0{
			get{
				if(mCommonTextStyle0==null){
					// The four common text styles leave Bold unset and vary size, 9 or 10, and
					// Family in the same pattern as the title styles.
					mCommonTextStyle0=new EQRangeStyle();
					mCommonTextStyle0.Size=9;
					mCommonTextStyle0.Family="Arial";
					mCommonTextStyle0.Color=1;
				}
				return mCommonTextStyle0;
			}
		}
		private static EQRangeStyle mCommonTextStyle1=null;
		/// <summary>
		/// 常规文本,10号Arial字体.
		/// </summary>
		public static EQRangeStyle CommonTextStyle1{
			get{
				if(mCommonTextStyle1==null){
					mCommonTextStyle1=new EQRangeStyle();
					mCommonTextStyle1.Size=10;
					mCommonTextStyle1.Family="Arial";
					mCommonTextStyle1.Color=1;
				}
				return mCommonTextStyle1;
			}
		}
		private static EQRangeStyle mCommonTextStyle2=null;
		/// <summary>
		/// 常规文本,9号Times New Roman字体.
		/// </summary>
		public static EQRangeStyle CommonTextStyle2{
			get{
				if(mCommonTextStyle2==null){
					mCommonTextStyle2=new EQRangeStyle();
					mCommonTextStyle2.Size=9;
					mCommonTextStyle2.Family="Times New Roman";
					mCommonTextStyle2.Color=1;
				}
				return mCommonTextStyle2;
			}
		}
		private static EQRangeStyle mCommonTextStyle3=null;
		/// <summary>
		/// 常规文本,10号Times New Roman字体.
		/// </summary>
		public static EQRangeStyle CommonTextStyle3{
			get{
				if(mCommonTextStyle3==null){
					mCommonTextStyle3=new EQRangeStyle();
					mCommonTextStyle3.Size=10;
					mCommonTextStyle3.Family="Times New Roman";
					mCommonTextStyle3.Color=1;
				}
				return mCommonTextStyle3;
			}
		}
		/// <summary>
		/// 创建表格栏目名称的修饰.
		/// </summary>
	  public static EQRangeStyle CreateTableHeaderStyle(EQRangeStyle style){
			// style must not be null, since Copy is called on it; Bold and BackColor 15 are then
			// set on the object Copy returned, and style itself is not assigned to.
			EQRangeStyle RangeStyle=style.Copy() as EQRangeStyle;
			RangeStyle.Bold=true;
			RangeStyle.BackColor=15;
			return RangeStyle;
		}

		/// <summary>
		/// 创建表格奇数行的修饰.
		/// </summary>
	  public static EQRangeStyle CreateAlternativeItemStyle(EQRangeStyle style,int backColor){
			// backColor is assigned without a check. For example,
			// CreateAlternativeItemStyle(CommonTextStyle0, 6) returns CommonTextStyle0.Copy() with
			// BackColor set to 6, and no assignment is made to CommonTextStyle0.
			EQRangeStyle RangeStyle=style.Copy() as EQRangeStyle;
			RangeStyle.BackColor=backColor;
			return RangeStyle;
		}



		private static EQMeasure mAutoFitWidth=null;
		/// <summary>
		/// 建议列宽
		/// </summary>
    public static EQMeasure AutoFitWidth{
			get{
				if(mAutoFitWidth==null){
          // This is an EQMeasure, not a style; only its AutoFitWidth flag is turned on and its
          // other settings stay as constructed.
          mAutoFitWidth=new EQMeasure();
          mAutoFitWidth.AutoFitWidth=true;
				}
        return mAutoFitWidth;
			}
		}

    private static EQRangeStyle mBackStyleGreen=null;
    /// <summary>
    /// 绿色背景修饰
    /// </summary>
    public static EQRangeStyle BackStyleGreen{
      get{
        if(mBackStyleGreen==null){
          // The three background styles set only BackColor, using indexes 10, 6 and 5, and leave
          // every font property untouched.
          mBackStyleGreen=new EQRangeStyle();
          mBackStyleGreen.BackColor=10;
        }
        return mBackStyleGreen;
      }
    }

    private static EQRangeStyle mBackStyleYellow=null;
    /// <summary>
    /// 黄色背景修饰
    /// </summary>
    public static EQRangeStyle BackStyleYellow{
      get{
        if(mBackStyleYellow==null){
          mBackStyleYellow=new EQRangeStyle();
          mBackStyleYellow.BackColor=6;
        }
        return mBackStyleYellow;
      }
    }
    
    private static EQRangeStyle mBackStyleBlue=null;
    /// <summary>
    /// 蓝色背景修饰
    /// </summary>
    public static EQRangeStyle BackStyleBlue{
      get{
        if(mBackStyleBlue==null){
          mBackStyleBlue=new EQRangeStyle();
          mBackStyleBlue.BackColor=5;
        }
        return mBackStyleBlue;
      }
    }
	}
}
