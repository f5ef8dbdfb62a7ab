/*
 * Places a picture file on a worksheet so its top-left corner sits on the cell at Top, Left and
 * its size is Width by Height. Output runs the before-event, reads that cell's position in points,
 * inserts the picture, runs the inherited graphic output, then moves and sizes the new shape
 * before the after-event.
 */
using Microsoft.Office.Interop.Excel;
using System;

namespace ExcelQuicker.Framework
{

	/// <summary>
	/// 图像类，用于图像单元格类
	/// </summary>
	/// <remarks>
	/// 请参见模型定义声明，类型图例请在类图的名称空间中选择
	/// class node <b>EQImage</b>.可参见<A HREF="/Model/EQReport/EQReport.eqp" target="blank">模型定义</A>
	/// </remarks>
	[Serializable]
	public class EQImage : EQGraphic
	{
		private string mFileName = "";
		public EQImage(string filename , int top , int left)
		{
			this.mFileName = filename;
			this.Top = top;
			this.Left = left;
		}

		protected internal override void Output(Worksheet objWorksheet)
		{
			this.DoBeforeOperationEvent(objWorksheet);	
		
			Range rng = (Range)objWorksheet.Cells[Top, Left];
			double pictureLeft 
				= double.Parse(rng.Left.ToString(), EQKit.ObjNumberFormatInfo);
			double pictureTop 
				= double.Parse(rng.Top.ToString(), EQKit.ObjNumberFormatInfo);

			Pictures objPics = (Pictures)objWorksheet.Pictures(Type.Missing);
			Picture objPic = objPics.Insert(mFileName, Type.Missing);

			base.Output(objWorksheet);

			objPic.Select(Type.Missing);

			// The shape is looked up by the inserted picture's Index, so these four writes all
			// land on the new picture and not on other pictures on the sheet.
			objPics.ShapeRange.Item(objPic.Index).Width = Width;
			objPics.ShapeRange.Item(objPic.Index).Height = Height;
			objPics.ShapeRange.Item(objPic.Index).Top = (float)pictureTop;
			objPics.ShapeRange.Item(objPic.Index).Left = (float)pictureLeft;

			this.DoAfterOperationEvent(objWorksheet);
		}
	}
} // namespace ExcelQuicker.Framework
