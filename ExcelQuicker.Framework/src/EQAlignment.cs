/*
 * Applies horizontal and/or vertical alignment to an Excel range, touching only the axes that were
 * explicitly set. A flag per axis records whether its setter ran, and Output writes just those
 * axes between the before and after operation events.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
	public class EQAlignment : EQStyleBase
	{
		#region Private Members...

		private Excel.XlHAlign mHorizontalAlign;
		/// <summary>
		/// Tells an alignment that was never set apart from one whose value happens to equal the
		/// enum's default.
		/// </summary>
		private bool mHFlag;
		private Excel.XlVAlign mVerticalAlign;
		private bool mVFlag;

		#endregion

		#region Public Properties...

		public Excel.XlHAlign HorizontalAlign
		{
			get
			{
				return mHorizontalAlign;
			}
			set
			{
				mHorizontalAlign = value;
				mHFlag = true;
			}
		}

		public Excel.XlVAlign VerticalAlign
		{
			get
			{
				return mVerticalAlign;
			}
			set
			{
				mVerticalAlign = value;
				mVFlag = true;
			}
		}

		#endregion

		#region Constructors and Destructors...

		public EQAlignment(Excel.XlHAlign horizontalAlign, Excel.XlVAlign verticalAlign)
		{
			HorizontalAlign = horizontalAlign;
			VerticalAlign = verticalAlign;
		}
		
		public EQAlignment(Excel.XlHAlign horizontalAlign)
		{
			HorizontalAlign = horizontalAlign;
		}

		public EQAlignment(Excel.XlVAlign verticalAlign)
		{
			VerticalAlign = verticalAlign;
		}
		
		/// <summary>
		/// With no axis set, Output changes no alignment and only raises the two operation events.
		/// </summary>
		public EQAlignment()
		{ 
			
		}

		#endregion

		#region Output Method...

		protected internal override void Output(Excel.Range objRange)
		{
			base.DoBeforeOperationEvent(objRange);

			if( mHFlag )
			{
				objRange.HorizontalAlignment = mHorizontalAlign;
			}
			if( mVFlag )
			{
				objRange.VerticalAlignment = mVerticalAlign;
			}

			base.DoAfterOperationEvent(objRange);
		}

		#endregion
	}
}
