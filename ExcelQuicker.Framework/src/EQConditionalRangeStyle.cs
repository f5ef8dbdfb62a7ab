/*
 * Describes one Excel conditional format and writes it to a range when the framework calls Output.
 * Output deletes every existing format condition on the range and adds one condition built from
 * Type, Operator, Formula1 and Formula2. It then passes that new condition to the before handler,
 * to the optional RangeStyle and to the after handler, in that order. RangeStyle writes the
 * condition's Font and Interior before the after handler runs, so that handler sees what the style
 * set and can change it.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel; 

namespace ExcelQuicker.Framework
{
	[Serializable]
	public class EQConditionalRangeStyle : EQStyleBase
	{
		//定义条件格式条件的操作符
		private Excel.XlFormatConditionOperator mOperator=Excel.XlFormatConditionOperator.xlEqual;
		//定义条件格式的类型.比如单元格值或公式等
		private Excel.XlFormatConditionType mType=Excel.XlFormatConditionType.xlCellValue;
		//定义条件值
		private string mFormula1="";
		/// <summary>
		/// Both formulas start empty and are passed to FormatConditions.Add unchanged on every
		/// Output, whichever operator is chosen.
		/// </summary>
		private string mFormula2="";
 
		//定义操作前发生的事件.你可以通过创建EQEventFormatConditionHandler对象来侦听该事件.
		private EQEventFormatConditionHandler mBeforeOperationEvent;
		//定义操作后发生的事件.你可以通过创建EQEventFormatConditionHandler对象来侦听该事件.
		private EQEventFormatConditionHandler mAfterOperationEvent;
		//定义修饰器
		private EQRangeStyle mRangeStyle;
 
		public EQConditionalRangeStyle()
		{
		}

		/// <summary>
		/// 修饰器
		/// 注意根据框架宪法,RangeStyle和EQConditionalRangeStyle形成组合关系,调用对象的生命周期
		/// 由宿主EQConditionalRangeStyle类维护,外界通过EQConditionalRangeStyle的RangeStyle属性使用该对象.
		/// RangeStyle是一组行为的集合,所以你可以通过扩展RangeStyle拥有比Excel更多的强大功能
		/// </summary>
		public EQRangeStyle RangeStyle{
			set{mRangeStyle=value;}
			get{return mRangeStyle;}
		}

		/// <summary>
		/// 定义操作前事件.你可以通过创建EQEventFormatConditionHandler对象来侦听该事件.
		/// </summary>
		public EQEventFormatConditionHandler BeforeOperationEvent{
			set{mBeforeOperationEvent=value;}
			get{return mBeforeOperationEvent;}
		}

		/// <summary>
		/// 定义操作后事件.你可以通过创建EQEventFormatConditionHandler对象来侦听该事件.
		/// </summary>
		public EQEventFormatConditionHandler AfterOperationEvent{
			set{mAfterOperationEvent=value;}
			get{return mAfterOperationEvent;}
		}
 
		/// <summary>
		/// 定义条件值
		/// </summary>
		public string Formula1{
			set{mFormula1=value;}
			get{return mFormula1;}
		}
		/// <summary>
		/// 定义条件值
		/// </summary>
		public string Formula2{
			set{mFormula2=value;}
			get{return mFormula2;}
		}

		/// <summary>
		/// 定义条件操作符
		/// </summary>
		public Excel.XlFormatConditionOperator Operator{
			set{mOperator=value;}
			get{return mOperator;}
		}

		/// <summary>
		/// 定义条件格式类型.比如单元格值或公式.
		/// </summary>
		public Excel.XlFormatConditionType Type{
			set{mType=value;}
			get{return mType;}
		}
 
    /// <summary>
    /// 输出修饰.本方法将会在框架内部调用.客户端代码不用调用本方法
    /// </summary>
		protected internal override void Output(Excel.Range objRange){
			//清除原有的条件格式修饰
			objRange.FormatConditions.Delete();
			//创建条件格式
			Excel.FormatCondition objFormatCondition=objRange.FormatConditions.Add(mType,mOperator,mFormula1,mFormula2);
  			//执行操作前发生的事件
			DoBeforeOperationEvent(objFormatCondition);
			//如果隶属于一个大型的格式管理类，则设置该对象的修饰风格
			if(RangeStyle!=null){
				// RangeStyle gets the condition's own Font and Interior rather than the range's,
				// so its settings show only where the condition holds; the range is passed along
				// as well.
				RangeStyle.Output(objFormatCondition.Font,objFormatCondition.Interior,objRange);
			}
  			//执行操作后发生的事件
			DoAfterOperationEvent(objFormatCondition);
		}
		/// <summary>
		/// 执行操作前发生的事件
		/// </summary>
		/// <param name="objFormatCondition"></param>
		protected void DoBeforeOperationEvent(Excel.FormatCondition objFormatCondition){
			// Null means no listener and the step is skipped; an exception thrown by the before
			// handler leaves Output before RangeStyle and the after handler run, with the bare
			// condition still added.
			if(BeforeOperationEvent!=null){
				BeforeOperationEvent(objFormatCondition);
			}
		}
 
		/// <summary>
		/// 执行操作后发生的事件
		/// </summary>
		/// <param name="objFormatCondition"></param>
		protected void DoAfterOperationEvent(Excel.FormatCondition objFormatCondition){
			if(AfterOperationEvent!=null){
				AfterOperationEvent(objFormatCondition);
			}
		}
	}
}
