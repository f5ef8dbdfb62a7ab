/*
 * Builds an Excel report through Excel automation and returns a table that maps each requested
 * output format to its file path. Constructors fix the output names and an optional template. Add
 * registers EQWorksheet objects in order. Output then starts Excel and builds a workbook with one
 * sheet per registered worksheet, either from the template or from an embedded blank workbook. It
 * lets each worksheet fill its sheet, saves one file per format and always closes Excel through
 * Dispose. The registered worksheets are paired with workbook sheets purely by position.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;

using Excel = Microsoft.Office.Interop.Excel;
using System.Web.Hosting;
namespace ExcelQuicker.Framework
{
	/// <summary>
	/// クラス名：EQApplication
	/// 基底クラス名：EQObject、IDisposable
	/// クラス概要：Microsoft Excel を目的とした、アプリケーション クラス
	/// </summary>
	public class EQApplication : EQObject, IDisposable
	{
		private string						mExcelFileName						= "";	// Excel ファイル名
		private string						mTemplateFileName					= "";	// テンプレートファイル名
		private EQEventWorkbookHandler		mBeforeOperationEvent;						// 操作実行直前の通知
		private EQEventWorkbookHandler		mAfterOperationEvent;						// 操作実行直後の通知
		private	EQBool						mIsSingleTemplateWorksheet			= EQBool.Default;	// テンプレートシートは1つのワークシートに対してMapping定義するかどうか

		/// <summary>
		/// Holds EQWorksheet objects in the order Add received them; entry i is written into
		/// workbook sheet i + 1.
		/// </summary>
		private	ArrayList					mWorksheets							= new ArrayList();	// ワークシートのコレクション
		private	Excel.Workbook				mWorkbook;												// ブック
		private	Excel.Application			mApplication;											// アプリケーション

		// 出力ファイルリスト
		private	Hashtable					mOutputFileList			= new Hashtable();
		
		/// <summary>
		/// テンプレートファイル名
		/// </summary>
		public string TemplateFileName
		{
			get { return mTemplateFileName; }
		}

		/// <summary>
		/// 操作実行直前の通知
		/// </summary>
		public EQEventWorkbookHandler BeforeOperationEvent
		{
			get { return mBeforeOperationEvent; }
			set { mBeforeOperationEvent = value; }
		}

		/// <summary>
		/// 操作実行直後の通知
		/// </summary>
		public EQEventWorkbookHandler AfterOperationEvent
		{
			get { return mAfterOperationEvent; }
			set { mAfterOperationEvent = value; }
		}

		/// <summary>
		/// ワークシート数目
		/// </summary>
		public int WorksheetCount
		{
			get { return Worksheets.Count; }
		}

		/// <summary>
		/// テンプレートモードかどうか
		/// </summary>
		public bool TemplateMode
		{
			get
			{
				// Template mode is on whenever a template path was stored, which only the template
				// constructor does.
				if (mTemplateFileName.Length != 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// テンプレートシートは1つのワークシートに対してMapping定義するかどうか
		/// </summary>
		public bool IsSingleTemplateWorksheet
		{
			get
			{
				// The template constructor stores No when its flag is true, and this getter
				// returns true only for No. So true maps to true, false (stored as Yes) maps to
				// false, and the Default of non-template instances also reads as false.
				if (mIsSingleTemplateWorksheet != EQBool.No)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// ワークシートのコレクション
		/// </summary>
		private ArrayList Worksheets
		{
			get { return mWorksheets; }
		}

		#region "Public メソッド"

		/// <summary>
		/// 新規のワークシートを追加する
		/// </summary>
		/// <param name="objEQWorksheet">追加対象のワークシート</param>
		public void Add(EQWorksheet objEQWorksheet)
		{
			// The mode is copied when the sheet is added; it does not follow later changes.
			objEQWorksheet.TemplateMode = TemplateMode;
			Worksheets.Add(objEQWorksheet);
		}
		#endregion

		#region "コンストラクタ／デストラクタ／初期化メソッド"

		/// <summary>
		/// 新規インスタンスを生成する
		/// </summary>
		public EQApplication()
		{
			// 出力ファイル名
			string excelFileName = string.Empty;
			// With no configured output path, the file is generated under the web application's
			// bin directory.
			if (EQConfiguration.OutputFilePath != string.Empty)
				excelFileName							= EQWebKit.GenerateAutoFullFileName(EQConfiguration.OutputFilePath);
			else
				excelFileName							= EQWebKit.GenerateAutoFullFileName(HttpRuntime.BinDirectory);

			excelFileName								= EQKit.ChangeDuplicateFileName(excelFileName);

			// The list is still empty here, so AddOutputFile's duplicate check cannot throw.
			AddOutputFile(excelFileName, EQReportFormat.Excel);
			// The working workbook always lives at this .xls path, whatever formats are requested.
			mExcelFileName								= EQKit.ChangeSuffix(excelFileName, ".xls");
		}

		/// <summary>
		/// 新規インスタンスを生成する
		/// </summary>
		/// <param name="outputFileName">出力ファイル名</param>
		public EQApplication(string outputFileName)
			: this(outputFileName, EQReportFormat.Excel)
		{
		}
		
		/// <summary>
		/// 新規インスタンスを生成する
		/// </summary>
		/// <param name="outputFileName">出力ファイル名</param>
		/// <param name="format">出力形式</param>
		public EQApplication(string outputFileName, EQReportFormat format)
		{
			// Resolves the name to a full path and adjusts it for the format. It then avoids an
			// existing file before recording it as the only entry so far.
			string convertedFileName							= EQKit.GetFullFileName(outputFileName);
			convertedFileName								= EQKit.ConvertFileName(convertedFileName, format);
			convertedFileName								= EQKit.ChangeDuplicateFileName(convertedFileName);

			mOutputFileList.Add(format, convertedFileName);
			mExcelFileName									= EQKit.ChangeSuffix(convertedFileName, ".xls");
		}

		/// <summary>
		/// 新規インスタンスを生成する
		/// </summary>
		/// <param name="outputFileName">出力ファイル名</param>
		/// <param name="templateFileName">テンプレートファイル名</param>
		/// <param name="isSingleTemplateWorksheet">テンプレートシートは1つのワークシートに対してMapping定義するかどうか</param>
		public EQApplication(string outputFileName, string templateFileName, bool isSingleTemplateWorksheet)
			: this(outputFileName, EQReportFormat.Excel, templateFileName, isSingleTemplateWorksheet)
		{
		}

		/// <summary>
		/// 新規インスタンスを生成する
		/// </summary>
		/// <param name="outputFileName">出力ファイル名</param>
		/// <param name="format">出力形式</param>
		/// <param name="templateFileName">テンプレートファイル名</param>
		/// <param name="isSingleTemplateWorksheet">テンプレートシートは1つのワークシートに対してMapping定義するかどうか</param>
		public EQApplication(string outputFileName, EQReportFormat format, string templateFileName, bool isSingleTemplateWorksheet)
			: this(outputFileName, format)
		{
			// テンプレートファイル存在確認
			if (Path.GetDirectoryName(templateFileName) == "")
				mTemplateFileName							= EQConfiguration.TemplateFilePath + templateFileName;
			else
				mTemplateFileName							= templateFileName;

			// A template name with no directory is joined to the configured template folder by
			// plain concatenation, and the result must exist or EQ1039 is thrown.
			if (!File.Exists(mTemplateFileName))
			{
				string outputCode						= "EQ1039";
				string[] outputParameter				= {mTemplateFileName};
				throw new EQException(outputCode, outputParameter);
			}
			// テンプレートシートは1つのワークシートに対してMapping定義
			mIsSingleTemplateWorksheet						= isSingleTemplateWorksheet ? EQBool.No : EQBool.Yes;
		}
		#endregion

		/// <summary>
		/// 出力ファイルを追加する
		/// </summary>
		/// <param name="fileName">出力ファイル名</param>
		/// <param name="format">出力形式</param>
		public void AddOutputFile(string fileName, EQReportFormat format)
		{
			// Requesting the same format twice throws EQ1036 rather than overwriting the earlier
			// path.
			if (mOutputFileList.ContainsKey(format) == true)
			{
				string outputCode						= "EQ1036";
				string[] outputParameter				= {format.ToString()};
				throw new EQException(outputCode, outputParameter);
			}
			
			string saveFileName							= fileName;
			saveFileName								= EQKit.GetFullFileName(saveFileName);
			saveFileName								= EQKit.ConvertFileName(saveFileName, format);

			mOutputFileList.Add(format, saveFileName);
		}
	
		/// <summary>
		/// レポートを出力する
		/// </summary>
		/// <returns>出力ファイルリスト</returns>
		public Hashtable Output()
		{
			try
			{
				// 初期化
				mApplication								= new Excel.ApplicationClass();
				// Turning off alerts keeps overwrite and other prompts from waiting for input in
				// an unattended Excel process.
				mApplication.DisplayInfoWindow				= false;
				mApplication.DisplayAlerts					= false;
				
				// ブックの作成
				GeneratedWorkbook();

				// ブックの自動実行マクロ実行
				mWorkbook.RunAutoMacros(Excel.XlRunAutoMacro.xlAutoOpen);

				// 操作実行直前の通知
				if (mBeforeOperationEvent != null)
					mBeforeOperationEvent(mWorkbook);

				for (int i = 0; i < WorksheetCount; i++)
				{
					// Excel's sheet collection is 1-based while the ArrayList is 0-based, hence i
					// + 1.
					Excel.Worksheet objWorksheet		= (Excel.Worksheet)mWorkbook.Worksheets[i + 1];
					EQWorksheet objEQWorksheet			= Worksheets[i] as EQWorksheet;
					
					// Sheets whose IsOutput is false are left exactly as the template or blank
					// workbook made them.
					if (objEQWorksheet.IsOutput == true)
						objEQWorksheet.Output(objWorksheet);
				}

				// 操作実行直後の通知
				if (mAfterOperationEvent != null)
					mAfterOperationEvent(mWorkbook);

				// レポートの保存
				SaveReport(mWorkbook);
			}
			finally
			{
				// 終了
				Dispose();
			}

			// HTMLは別途変換処理を行う
			try
			{
				// HTML conversion runs only after Excel is closed, and any error it raises is
				// discarded, so the list is still returned.
				if (mOutputFileList.ContainsKey(EQReportFormat.HTML))
					EQWebKit.ConvertHTMLReport(mOutputFileList[EQReportFormat.HTML].ToString());
			}
			catch
			{
			}
						
			// 出力ファイルリスト
			return mOutputFileList;
		}

		/// <summary>
		/// 指定した形式の出力ファイル名を取得する
		/// </summary>
		/// <param name="format">出力形式</param>
		/// <returns>出力ファイル名</returns>
		public string	GetOutputFileName(EQReportFormat format)
		{
			if (mOutputFileList.ContainsKey(format) == false)
			{
				string code							= "EQ1037";
				string[] param						= {format.ToString()};
				throw new EQException(code, param);
			}	

			return mOutputFileList[format] as string;
		}

		#region "レポートの保存"

		/// <summary>
		/// レポートの保存
		/// </summary>
		/// <param name="objWorkbook">ブック</param>
		protected void SaveReport(Excel.Workbook objWorkbook)
		{
			// Excel形式での出力
			if(mOutputFileList.ContainsKey(EQReportFormat.Excel))
			{
				// Save writes to the path the workbook was opened from, which is the .xls working
				// file.
				objWorkbook.Save();
				
				// The entry is replaced so the returned list names the file the workbook was
				// actually saved to.
				mOutputFileList[EQReportFormat.Excel] = mExcelFileName;
			}

			// Spreadsheet形式での出力
			if(mOutputFileList.ContainsKey(EQReportFormat.Spreadsheet))
			{
				// Each worksheet goes into the one page as a spreadsheet component; the first
				// replaces an older page and the others are added to it.
				for (int i = 1; i <= objWorkbook.Worksheets.Count; i++)
				{
					Excel.Worksheet objWorksheet		= (Excel.Worksheet)objWorkbook.Worksheets[i];
					objWorkbook.PublishObjects.Add(Excel.XlSourceType.xlSourceSheet,
						mOutputFileList[EQReportFormat.Spreadsheet].ToString(), objWorksheet.Name, "",
						Excel.XlHtmlType.xlHtmlCalc, Missing, Missing).Publish(i == 1);
				}
			}

			// HTML形式での出力
			if(mOutputFileList.ContainsKey(EQReportFormat.HTML))
			{
				// SaveAs comes last, after the .xls has been saved, because it re-targets the open
				// workbook to the HTML path.
				objWorkbook.SaveAs(mOutputFileList[EQReportFormat.HTML].ToString(),
					Excel.XlFileFormat.xlHtml, Missing, Missing, false, false,
					Excel.XlSaveAsAccessMode.xlNoChange, Missing, Missing, Missing, Missing);
			}
		}
		#endregion

		#region "Excel新規作成"

		/// <summary>
		/// ワークブックを作成する
		/// </summary>
		private void GeneratedWorkbook()
		{
			// Template mode with a multi-sheet mapping uses the template's sheets as they are. The
			// other two paths start from a single sheet and copy it.
			if (TemplateMode == true)
			{
				// テンプレートファイルのコピー
				File.Copy(TemplateFileName, mExcelFileName, true);

				if (IsSingleTemplateWorksheet)
				{
					// 1つテンプレートシートを複製する
					GeneratedWorksheet(mExcelFileName);
				}
				else
				{
					// Excel起動
					mWorkbook = mApplication.Workbooks.Open(mExcelFileName, 
						Missing, Missing, Missing, Missing, Missing, Missing, Missing, 
						Missing, Missing, Missing, Missing, Missing);

					// ワークシート数の比較
					if (mWorkbook.Worksheets.Count != WorksheetCount)
					{
						string code							= "EQ1005";
						string[] param						= {mWorkbook.Worksheets.Count.ToString(EQKit.ObjNumberFormatInfo), 
							WorksheetCount.ToString(EQKit.ObjNumberFormatInfo)};
						throw new EQException(code, param);
					}
				}
			}
			else
			{
				// Excel新規作成
				GeneratedExcelFile();
				
				// 1つ空白シートを複製する
				GeneratedWorksheet(mExcelFileName);
			}
		}

		/// <summary>
		/// ワークシートを複製して、ファイル内に生成する
		/// </summary>
		/// <param name="fileName">複製対象のファイル名</param>
		private void GeneratedWorksheet(string fileName)
		{
			// Excel起動
			mWorkbook = mApplication.Workbooks.Open(fileName, 
				Missing, Missing, Missing, Missing, Missing, Missing, Missing, 
				Missing, Missing, Missing, Missing, Missing);

			// ワークシート数の検査
			if (mWorkbook.Worksheets.Count != 1)
			{
				string code								= "EQ1006";
				string[] param							= {fileName};
				throw new EQException(code, param);
			}

			// ワークシートの複製
			Excel.Worksheet objTempSheet				= (Excel.Worksheet)mWorkbook.Worksheets.get_Item(1);
			// Each pass inserts one copy before the source sheet. For three registered worksheets,
			// two copies give three sheets. With zero or one registered worksheet no copy is made
			// and the single sheet remains.
			for (int i = 0; i < (WorksheetCount - 1); i++)
			{
				objTempSheet.Activate();
				objTempSheet.Copy(objTempSheet, Missing);
			}
		}

		/// <summary>
		/// ファイルを生成する
		/// </summary>
		private void GeneratedExcelFile()
		{
			// ちょっと変な書き方だが、リソースファイルから取得
			Stream objStream							= null;
			FileStream objFileStream					= null;

			try
			{
				// Excelファイルの出力
				Assembly objAssembly					= Assembly.GetExecutingAssembly();
				string[] manifestResource				= objAssembly.GetManifestResourceNames();
				// The blank workbook is taken from the first manifest resource of this assembly.
				objStream								= objAssembly.GetManifestResourceStream(manifestResource[0]);
				
				// FileMode.CreateNew throws if the file exists, so any leftover file at the path
				// is deleted first.
				if (File.Exists(mExcelFileName) == true)
					File.Delete(mExcelFileName);
				objFileStream							= new FileStream(mExcelFileName, FileMode.CreateNew);

				byte[] buffer							= new byte[5120];
				int iFileSize;
				while (true)
				{
					// The file is copied in 5120-byte chunks until Read returns 0; a short final
					// read writes only the bytes it got.
					iFileSize							= objStream.Read(buffer, 0, 5120);
					if (iFileSize > 0)
					{
						if (iFileSize != 5120)//　（最後の１回は完全に５Ｋではないため、分岐して出力しています。）
							 objFileStream.Write(buffer, 0, iFileSize);
						else
							objFileStream.Write(buffer, 0, 5120);
					}
					else
						break;
				}
			}
			finally
			{
				// Both streams are closed even if reading or writing fails partway.
				if (objStream != null)
					objStream.Close();
				if (objFileStream != null)
					objFileStream.Close();
			}
		}
		#endregion
		#region IDisposable メンバ

		/// <summary>
		/// リソースファイル、管理されているリソースを解放する
		/// </summary>
		public void Dispose()
		{
            // The workbook is closed without saving, because Output has already saved what it
            // needs. Fields are set to null so a second call skips these steps.
            if (mWorkbook != null)
            {
                mWorkbook.Close(false, null, null);
                if (Marshal.IsComObject(mWorkbook)) Marshal.ReleaseComObject(mWorkbook);

                mWorkbook = null;
            }

            if (mApplication != null)
            {
                // Quit plus ReleaseComObject lets the Excel process end instead of lingering after
                // the report is done.
                mApplication.Quit();

                if (Marshal.IsComObject(mApplication)) Marshal.ReleaseComObject(mApplication);
                mApplication = null;

            }
			// Forces collection so any remaining runtime wrappers around Excel objects are cleaned
			// up promptly.
			GC.Collect();
		}

		#endregion
    }
}
