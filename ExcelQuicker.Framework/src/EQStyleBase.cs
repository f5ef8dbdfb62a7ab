/*
 * Base for styles that write themselves onto an Excel range. Output implementations can bracket
 * their work with DoBeforeOperationEvent and DoAfterOperationEvent, which call the matching
 * handler with the same range when one is set and do nothing when it is null.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ExcelQuicker.Framework
{
	[Serializable]
	public abstract class EQStyleBase : EQObject
	{
		#region 输出功能

		//输出到EXCEL
		protected internal abstract void Output(Range objRange);
		#endregion

		#region 事件
		private EQEventRangeHandler mAfterOperationEvent;
		public EQEventRangeHandler AfterOperationEvent
		{
			get
			{
				return this.mAfterOperationEvent;
			}
			set
			{
				this.mAfterOperationEvent = value;
			}
		}

		private EQEventRangeHandler mBeforeOperationEvent;
		public EQEventRangeHandler BeforeOperationEvent
		{
			get
			{
				return this.mBeforeOperationEvent;
			}
			set
			{
				this.mBeforeOperationEvent = value;
			}
		}

		protected void DoBeforeOperationEvent(Range objRange)
		{
			if (this.BeforeOperationEvent != null)
			{
				this.BeforeOperationEvent(objRange);
			}
		}

		protected void DoAfterOperationEvent(Range objRange)
		{
			if (this.AfterOperationEvent != null)
			{
				this.AfterOperationEvent(objRange);
			}
		}
		#endregion
	} // clas EQStyleBase
} // ExcelQuicker.Framework
