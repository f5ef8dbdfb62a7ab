using System;
using System.Data;
using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Serialization;


namespace ExcelQuicker.Framework
{
	#region {EQException}
	/// <summary>
	/// EQException の概要の説明です。
	/// </summary>
	[Serializable]
	public class EQException : System.Exception
	{
		#region {Private variables}
		private static String mLanguage ="";
		private static String mXMLFileName="";
		private  String mCode ="";/*application exception code*/
		private  String mDescription ="";/*exception description according to the application exception code*/
		#endregion

		/// <summary>
		/// Code and Description stay empty, so Message is "()".
		/// </summary>
		public EQException()
		{
		}
		#region {Construction}
		/// <summary>
		/// Runs once, before the first use of the type. If the configured language is not a column
		/// in the message file, this surfaces as a TypeInitializationException, and every later use
		/// of EQException fails the same way.
		/// </summary>
		static EQException()
		{
			if(!ExistLanguage(EQConfiguration.Language,  EQConfiguration.XmlFileName))
			{
				throw new System.Exception("(EQException)The message language ["+ EQConfiguration.Language + "] doesn't exist in message file.");
			}
			// Both fields are set only after the check passes, so GetDescription always reads a
			// language column known to exist.
			mXMLFileName = EQConfiguration.XmlFileName;
			mLanguage =EQConfiguration.Language;
		}

		/// <summary>
		/// Create an exception whose description is read from the message file by its code.
		/// </summary>
		public EQException(string code)
		{
			mCode = code;
			mDescription = GetDescription(code);
		}

		/// <summary>
		/// Create an exception whose description is read from the message file by its code and filled with the given arguments.
		/// </summary>
		public EQException(string code, params string[] msg)
		{
			mCode = code;
			string description = GetDescription(code);
			// Placeholders {0}, {1}... in the message text take msg in order; a placeholder beyond
			// msg's length throws FormatException.
			mDescription = string.Format(description, (object[])msg);
		}

		/// <summary>
		/// Wrap an exception raised by Excel COM.
		/// </summary>
		public EQException(System.Exception e)
		{
			// No lookup is made; the wrapped message is used as it is.
			mCode = "Excel COM";
			mDescription = e.Message.ToString();
		}

		/// <summary>
		/// Wrap an exception under the given code.
		/// </summary>
		public EQException(string code, System.Exception e)
		{
			mCode = code;
			mDescription = e.Message.ToString();
		}

		/// <summary>
		/// Wrap an exception under the given code.
		/// </summary>
		public EQException(string code, System.Exception e, params string[] msg)
		{
			mCode = code;
			string description = GetDescription(code);
			mDescription = string.Format(description, (object[])msg);
		}

		protected EQException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			mCode = info.GetString("Code");
			mDescription = info.GetString("Description");
		}
		#endregion

		#region {Public properties}
		public String Code 
		{
			get
			{
				return mCode;
			}
		}
		public string Description
		{
			get
			{
				 return mDescription;
			}
		}
		/// <summary>
		/// Return Message defined in the Library, which is in the format of "(Exception code)Description"  </summary>
		public override string Message 
		{
			get
			{
				return "(" + mCode + ")" + mDescription;
			}
		}
		#endregion

		#region {Public methods}
		/// <summary>
		/// Get the exception description according to the exception code.
		/// </summary>
		public static string GetDescription(string code)
		{
			DataSet myDataSet = new DataSet();
			myDataSet.Locale =System.Globalization.CultureInfo.CurrentCulture; //added for Double-Byte
			// The message file is read again on every call. An unreadable file throws from here,
			// inside the constructor that asked for the text.
			myDataSet.ReadXml(mXMLFileName);
			DataView myDataView = myDataSet.Tables[0].DefaultView;
			// The first row whose MessageCode matches wins; later duplicates are ignored.
			foreach(DataRowView drv in myDataView)
			{
				if( code == drv["MessageCode"].ToString() )
				{
					return drv[mLanguage].ToString();
				}
			}
			// An unknown code gives an empty description rather than an error.
			return "";
		}
		/// <summary>
		/// Test if the language used exists or not.
		/// </summary>
		public static bool ExistLanguage(string language, string xmlFileName)
		{
			DataSet myDataSet = new DataSet();
			myDataSet.Locale =System.Globalization.CultureInfo.CurrentCulture; //added for Double-Byte
			myDataSet.ReadXml(xmlFileName);
			DataTable table = myDataSet.Tables[0];
			for(int i=0; i<table.Columns.Count; i++)
			{
				// Exact, case-sensitive match against the column names of the first table only.
				if(language == table.Columns[i].ColumnName)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,  System.Runtime.Serialization.StreamingContext context)
        {            
            // Code and Description go with the base Exception state, so Message survives
            // serialization.
            base.GetObjectData(info, context);            
            info.AddValue("Code", mCode);
            info.AddValue("Description", mDescription);
        }
	}
	#endregion

	#region {EQCollection}
	/// <summary>
	/// EQCollection The collection class.
	/// </summary>
	[Serializable]
	public abstract class EQCollection : System.Collections.CollectionBase
	{
		#region {Construction}
		/// <summary>
		/// Construction
		/// </summary>
		protected EQCollection(){}
		#endregion
		#region {Public methods}
		/// <summary>
		/// To add method class
		/// </summary>
		/// <param name="objEQObject">objEQObject EQObject </param>
		public void Add(EQObject objEQObject)
		{
			List.Add(objEQObject);
		}
		/// <summary>
		/// To remove the method from a class
		/// </summary>
		/// <param name="objEQObject">objEQObject EQObject </param>
		public void Remove(EQObject objEQObject)
		{
			List.Remove(objEQObject);
		}
		/// <summary>
		/// Insert the method of the specified element in the class collection
		/// </summary>
		/// <param name="objEQObject">objEQObject EQObject </param>
		/// <param name="index">Specified element position of the index at the beginning of 0</param>
		public void Insert(int index, EQObject objEQObject)
		{
			List.Insert(index, objEQObject);
		}
		/// <summary>
		/// Find the index of an element method class
		/// </summary>
		/// <param name="objEQObject">objEQObject EQObject </param>
		/// <returns>Specific element of the index, if not found, -1</returns>
		public int IndexOf(EQObject objEQObject)
		{
			return List.IndexOf(objEQObject);
		}
		/// <summary>
		/// Set a specific element in the class is included.
		/// </summary>
		/// <param name="objEQObject">objEQObject EQObject </param>
		/// <returns>Returns true if the specified element</returns>
		public bool Contains(EQObject objEQObject)
		{
			return List.Contains(objEQObject);
		}
		#endregion

		#region {index}
		/// <summary>
		/// Access to elements based on index
		/// </summary>
		/// <param name="index">index the position of</param>
		/// <returns>index EQObject by locating </returns>
		public EQObject this[int index]
		{
			get
			{
				return List[index] as EQObject;
			}
			set
			{
				List[index] = value;
			}
		}
		#endregion
		
		#region {CopyTo}
		/// <summary>
		/// EQCollection copy the contents of the copy specified by the index.
		/// </summary>
		public void CopyTo(EQCollection objEQCollection, int index)
		{
			// An index at or past the end throws EQ1002 with the type name, index and count as
			// format arguments, so an empty collection always throws.
			if (index >= List.Count)
			{
				string strMessage = "EQ1002";
				throw new EQException(strMessage, this.GetType().ToString(), index.ToString(EQKit.ObjNumberFormatInfo), List.Count.ToString(EQKit.ObjNumberFormatInfo));
			}
			// Items are appended to the target, not written at matching positions: with Count 5
			// and index 2, items 2, 3 and 4 are added.
			for (int i = index; i < List.Count; i++)
			{
				objEQCollection.Add(List[i] as EQObject);
			} 
		}
		#endregion
	}
	#endregion
}
