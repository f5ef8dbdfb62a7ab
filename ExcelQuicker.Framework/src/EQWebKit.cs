using System;
using System.IO;
using System.Collections;
using System.Web;

namespace ExcelQuicker.Framework
{
	public sealed class EQWebKit
	{
		private EQWebKit()
		{
			
		}
		
		//Directly open the Excel sheet.
		public static void DownloadExcelReport(string fileName)
		{
			HttpResponse objResponse = HttpContext.Current.Response;
			// The path is inserted into the script unescaped, so a quote in it ends the string.
			string script ="<script language=javascript>window.open('{0}');</script>";
			script = string.Format(script, GetRelativeFileName(fileName));
			objResponse.Write(script);
		}

		//Directly open the HTML report.
		public static void ShowHTMLReport(string fileName)
		{
			string relativeFileName = GetRelativeFileName(fileName);
			OpenIEWindow(relativeFileName);
		}

		public static void OpenIEWindow(string fileName)
		{
			HttpResponse objResponse = HttpContext.Current.Response;
			string features = @"alwaysRaised=yes,depended =yes,location=no,resizable=yes,toolbar=yes,menubar =yes,width=720,height=520,scrollbars=yes,status=no,titlebar=no";
			string script = @"<script language=javascript>window.open('{0}','ExcelQuickerHtmlReport','{1}');</script>";
			script = string.Format(script, fileName, features);
			objResponse.Write(script);
		}

		public static string GetRelativeFileName(string fileName)
		{
			// Get parent path, relative to the application: "~/sub" for a page in sub.
			string path = Path.GetDirectoryName(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath.ToLower());
			// The application root, whatever its virtual path: "/", "/app" or "/a/b".
			string appPath = "~";
			
			int count = 0;
			string current = path;
			// Counts the levels between the request directory and the application root, giving up
			// after 100.
			while (current != appPath && count < 100) 
			{
				++count;
				DirectoryInfo parent = Directory.GetParent(path);
				if (parent == null)
				{
					break;
				}
				current = parent.Name;
				path = parent.FullName;
			}
			string result = fileName.ToLower();
			int index = HttpRuntime.AppDomainAppPath.TrimEnd('\\', '/').Length;
			// Keeps the part of the file path below the application's folder, after one separator.
			result = result.Substring(index + 1);

			string relativeFileName = string.Empty;
			while (count-- > 0)
			{
				// Each counted level adds one "..", so the link climbs from the request page back
				// to the root.
				relativeFileName += "..\\";
			}

			relativeFileName += result;
			// Browser URLs need forward slashes.
			relativeFileName = relativeFileName.Replace("\\", "/");

			return relativeFileName;
		}

		public static string GetInsideHtmlReport(string fileName)
		{
			string script 
				= @"<iframe runat=""server"" style=""width:100%;height:100%;"" src=""{0}""></iframe>";
			script = string.Format(script, GetRelativeFileName(fileName));
			return script;
		}

		public static string GenerateAutoFileName()
		{
			return GenerateAutoFileName(".xls");
		}

		public static string GenerateAutoFileName(string extension)
		{
			Guid guid = System.Guid.NewGuid();
			string fileName = guid.ToString() + extension;
			return fileName;
		}

		public static string GenerateAutoFullFileName(string path)
		{
			return GenerateAutoFullFileName(path, ".xls");
		}

		/// <summary>
		/// The directory must exist; a GUID name makes collisions unlikely without checking for
		/// them.
		/// </summary>
		public static string GenerateAutoFullFileName(string path, string extension)
		{
			if (!Directory.Exists(path))
			{
				throw new EQException("EQ1035", path);
			}
			string sFileName = "";
			Guid guid = System.Guid.NewGuid();
			sFileName = guid.ToString() + extension;

			// A separator is added only if the path lacks one; an empty path throws here.
			char lastChar = path[path.Length - 1];
			if (lastChar=='\\' || lastChar=='/')
			{
				return path + sFileName;
			}
			return path + "\\" + sFileName;
		}

		public static string ReadTextFile(string fileName)
		{
			if (!File.Exists(fileName))
			{
				throw new EQException("EQ1026", fileName);
			}
			// The finally block closes the reader even when reading fails.
			StreamReader reader = null;
			string text = string.Empty;
			try
			{
				reader = new StreamReader(fileName);
				text = reader.ReadToEnd();
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
			return text;
		}

		/// <summary>
		/// Lookup the fileName name in all directories in current web application.
		/// </summary>
		/// <param name="fileName">File name (case inside).</param>
		/// <returns>True if has files, otherwise false.</returns>
		public static bool LookupFiles(string fileName)
		{
			string[] files;
			return EQWebKit.LookupFiles(fileName, out files);
		}

		/// <summary>
		/// Lookup the fileName name in all directories in current web application.
		/// </summary>
		/// <param name="fileName">File name (case inside).</param>
		/// <param name="files">Found files.</param>
		/// <returns>True if has files, otherwise false.</returns>
		public static bool LookupFiles(string fileName, out string[] files)
		{
			ArrayList retFiles = new ArrayList();
			IterateDirectory(fileName, retFiles);
			
			if (retFiles.Count > 0)
			{
				files = new string[retFiles.Count];
				
				int count = 0;
				System.Collections.IEnumerator enumerator = retFiles.GetEnumerator();
				while(enumerator.MoveNext())
				{
					files[count++] = enumerator.Current.ToString();
				}
				return true;
			}
			// files is null, not empty, when nothing is found.
			files = null;
			return false;
		}

		private static void IterateDirectory(string fileName, ArrayList arraylistFiles)
		{
			DirectoryInfo di = new DirectoryInfo(HttpRuntime.AppDomainAppPath);
			IterateDirectory(fileName, di, arraylistFiles);
		}

		/// <summary>
		/// Searches for the exact file name in this directory and every subdirectory under the
		/// application root, depth first.
		/// </summary>
		private static void IterateDirectory(
			string fileName, DirectoryInfo di, ArrayList arraylistFiles)
		{
			string fullFileName = di.FullName;
			if (fullFileName[fullFileName.Length-1] == '\\' 
				|| fullFileName[fullFileName.Length-1] == '/')
			{
				fullFileName = fullFileName + fileName;
			}
			else
			{
				fullFileName = fullFileName + "\\" + fileName;
			}

			if (File.Exists(fullFileName) == true)
			{
				arraylistFiles.Add(fullFileName);
			}
			DirectoryInfo[] dirs = di.GetDirectories();
			foreach (DirectoryInfo infor in dirs)
			{
				IterateDirectory(fileName, infor, arraylistFiles);
			}
		}

		/// <summary>
		/// Convert the generated HTML report file in IFrame scroll issue.
		/// </summary>
		/// <param name="fileName">The generated HTML file name.</param>
		public static void ConvertHTMLReport(string fileName)
		{
			if (!File.Exists(fileName))
			{
				throw new EQException("EQ1042", fileName);
			}
			string extension = Path.GetExtension(fileName).ToLower();
			
			//Check file is HTML report or not.
			if (extension != ".htm" && extension != ".html")
			{
				throw new EQException("EQ1043", extension);
			}

			//Get the HTML text. This function has below effects:
			//1. Convert the worksheet table range width from fixed to 100%;
			//2. Remove the fixed width style.
			StreamReader sr = new StreamReader(fileName);	
			string htmlText = sr.ReadToEnd();
			sr.Close();
			// Works on the first table tag of the Excel HTML export only; a missing tag makes
			// start -1 and the search throws.
			int start = htmlText.IndexOf("<table x:str ");
			int end = htmlText.IndexOf(">", start);
			string replaceSource = htmlText.Substring(start, end - start + 1);
			
			//Set the width value to "100%"
			int widthStart = replaceSource.IndexOf("width=") + 6;
			int widthEnd = replaceSource.IndexOf(" ", widthStart);
			string replaced = replaceSource.Substring(0, widthStart);
			replaced += "100%";
			replaced += replaceSource.Substring(widthEnd);
			string replaced2 = replaced;

			//Remove the fixed width style.
			widthStart = replaced.IndexOf("width:");
			if (widthStart != -1)
			{
				start = replaced.IndexOf("'", widthStart + 6);
				if (start == -1)
				{
					// A missing terminator is treated as infinitely far so the other one wins.
					start = Int32.MaxValue;
				}
				end = replaced.IndexOf(";", widthStart + 6);
				if (end == -1)
				{
					end = Int32.MaxValue;
				}
				// The inline width style ends at whichever of quote or semicolon comes first; the
				// semicolon itself is kept.
				widthEnd = (start < end) ? start : end;
				replaced2 = replaced.Substring(0, widthStart);
				replaced2 += replaced.Substring(widthEnd);
			}

			// Replace changes every identical occurrence of that tag text, not just the first.
			htmlText = htmlText.Replace(replaceSource, replaced2);
			
			//Write back the HTML file.
			StreamWriter sw = new StreamWriter(fileName, false);
			sw.Write(htmlText);
			sw.Close();
		}
		

	}
}
