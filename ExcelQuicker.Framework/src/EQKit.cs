/*
 * Static helpers used across the report classes: range checks that return their argument or throw
 * an EQException carrying an error code and the offending value, conversions between EQBool and
 * bool, and file-name building for output files. Every number formatted here, and every cell
 * position parsed in EQImage, uses the one shared NumberFormatInfo, so replacing it changes the
 * format for all callers at once.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace ExcelQuicker.Framework
{
	/// <summary>
	/// 缺省通用约束
	/// </summary>
	public sealed class EQKit
	{
		private EQKit()
		{
		}
		/// <summary>
		/// 数字格式化对象
		/// </summary>
		private static NumberFormatInfo mObjNumberFormatInfo
			= new NumberFormatInfo();

		/// <summary>
		/// Shared by every class that formats numbers for error messages or parses cell positions;
		/// setting it affects all of them.
		/// </summary>
		public static NumberFormatInfo ObjNumberFormatInfo
		{
			get
			{
				return EQKit.mObjNumberFormatInfo;
			}
			set
			{
				EQKit.mObjNumberFormatInfo = value;
			}
		}

		/// <summary>
		/// Valid positions are 1 through 65534; for example 0 and 65535 both throw EQ1007.
		/// </summary>
		public static int CheckPosition(int v)
		{
			if (v >= 65535 || v <= 0)
			{
				throw new EQException("EQ1007"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		/// <summary>
		/// Accepts values strictly between 0 and 1024; for example 0.5 passes and 1024 throws
		/// EQ1008.
		/// </summary>
		public static float CheckMeasure(float v)
		{
			if (v >= 1024.0F || v <= 0.0F)
			{
				throw new EQException("EQ1008"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		/// <summary>
		/// Column widths 1 through 255 pass; the height, font-size and color checks below follow
		/// the same pattern with 1 to 409, 8 to 72 and 1 to 56, each bound included.
		/// </summary>
		public static int CheckRangeWidth(int v)
		{
			if (v > 255 || v <= 0)
			{
				throw new EQException("EQ1012"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		public static int CheckRangeHeight(int v)
		{
			if (v > 409 || v <= 0)
			{
				throw new EQException("EQ1013"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		public static int CheckFontSize(int v)
		{
			if (v > 72 || v < 8)
			{
				throw new EQException("EQ1014"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		public static int CheckColorIndex(int v)
		{
			if (v > 56 || v < 1)
			{
				throw new EQException("EQ1011"
					,new string[]{v.ToString(EQKit.ObjNumberFormatInfo)});
			}
			return v;
		}

		/// <summary>
		/// Only EQBool.True gives true, so an unset Default reads as false.
		/// </summary>
		public static bool ToBool(EQBool v)
		{
			if (v == EQBool.True)
			{
				return true;
			}
			return false;
		}
		public static EQBool ToEQBool(bool v)
		{
			if(v == false)
			{
				return EQBool.False;
			}
			return EQBool.True;
		}

		/// <summary>
		/// Returns the name unchanged when no such file exists; otherwise a counter starting at 2
		/// goes before the extension, e.g. C:\out\report.xls becomes C:\out\report2.xls if that
		/// name is free.
		/// </summary>
		public static string ChangeDuplicateFileName(string fileName)
		{
			if(!File.Exists(fileName))
			{
				return fileName;
			}
			//文件重名
			string FileExtension = Path.GetExtension(fileName);
			StringBuilder objStringBuilder = new StringBuilder();
			objStringBuilder.Append(
				fileName.Substring(0 , fileName.Length - FileExtension.Length));
			int lngReduplicative = 2;
			while(true)
			{
				objStringBuilder.Append(
					lngReduplicative.ToString(EQKit.ObjNumberFormatInfo));
				objStringBuilder.Append(FileExtension);
				string strFullFileName = objStringBuilder.ToString();
				if(!System.IO.File.Exists(strFullFileName))
				{
					break;
				}
				else
				{
					lngReduplicative ++;
					objStringBuilder.Length = 0;
					// Starts again from the name without extension, so the next try is report3.xls.
					objStringBuilder.Append(fileName.Substring(0 , fileName.Length - FileExtension.Length));
				}
			}
			return objStringBuilder.ToString();
		}

		/// <summary>
		/// Keeps the directory and swaps the extension, e.g. C:\out\r.txt with .xls gives
		/// C:\out\r.xls.
		/// </summary>
		public static string ChangeSuffix(string fileName , string extension)
		{
			string rv = Path.GetFileNameWithoutExtension(fileName) + extension;
			// A name without a directory stays without one.
			string dir = Path.GetDirectoryName(fileName);
			if (!string.IsNullOrEmpty(dir)) dir += @"\";
			return dir + rv;
		}

		/// <summary>
		/// Each item is appended with the separator and the last separator is then cut off, so {a,
		/// b} with a comma gives a,b.
		/// </summary>
		public static string Concat(string[] arr , string split)
		{
			StringBuilder objStringBuilder = new StringBuilder();
			foreach(string v in arr)
			{
				objStringBuilder.Append(v + split);
			}
			// An empty array leaves Length 0 and gives an empty string.
			return objStringBuilder.ToString().Substring(0 , System.Math.Max(0 , objStringBuilder.Length - split.Length));
		}

		public static string Concat(string[] arr)
		{
			return EQKit.Concat(arr , ",");
		}

		public static string ConvertFileName(string fileName , EQReportFormat format)
		{
			switch(format)
			{
				case EQReportFormat.Excel:
					return EQKit.ChangeSuffix(fileName , ".xls");
				case EQReportFormat.HTML:
					return EQKit.ChangeSuffix(fileName , ".htm");
				case EQReportFormat.Spreadsheet:
					// The suffix is joined straight to the base name, so r.xls becomes rOWC.htm.
					return EQKit.ChangeSuffix(fileName , @"OWC.htm");
			}

			// Any other format falls back to the Excel extension.
			return EQKit.ChangeSuffix(fileName , ".xls");
		}


		/// <summary>
		/// A bare file name is prefixed with the configured output path, with no separator added
		/// between them; null and names that already carry a directory come back unchanged.
		/// </summary>
		public static string GetFullFileName(string fileName)
		{
			//文件名不为空，且路径为空
			if (fileName != null && Path.GetDirectoryName(fileName) == "")
			{
				//取得默认输出文件的路径
				return EQConfiguration.OutputFilePath + fileName;
			}
			return fileName;
		}
	}
}
