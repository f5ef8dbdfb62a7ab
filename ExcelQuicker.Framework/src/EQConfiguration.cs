/*
 * Process-wide settings held in static fields, so every caller in the AppDomain shares one set of
 * paths and one language name. The directory setters check that the folder exists and store it
 * with a trailing backslash, so a file name can be appended directly. The message file setter only
 * accepts a file that exists.
 */
using System;
using System.IO;

namespace ExcelQuicker.Framework
{
    /// <summary>
    /// ExcelQuicker全局配置类
    /// </summary>
    [Serializable()]
    public class EQConfiguration : EQObject
    {
        private static string mTemporaryFilePath = "";
        private static string mLanguage = "";
        private static string mXmlFileName = "";
        private static string mOutputFilePath = "";
        private static string mTemplateFilePath = "";

        /// <summary>
        /// 临时文件存储路径
        /// </summary>
        public static string TemporaryFilePath
        {
            set
            {
                // value must not be null, since Trim is called on it directly.
                string tmp = value.Trim();
                // Either separator counts as trailing here, e.g. "C:\tmp" becomes "C:\tmp\" while
                // "C:/tmp/" is kept; an empty string stays empty, because LastIndexOf returns -1,
                // which equals Length - 1.
                if (tmp.LastIndexOf("\\") != tmp.Length - 1 && tmp.LastIndexOf("/") != tmp.Length - 1)
                {
                    tmp = tmp + "\\";
                }
                mTemporaryFilePath = tmp;
            }
            get
            {
                return mTemporaryFilePath;
            }
        }
        /// <summary>
        /// 语言名称
        /// </summary>
        public static string Language
        {
            set
            {
                mLanguage = value;
            }
            get
            {
                return mLanguage;
            }
        }
        /// <summary>
        /// 国际化XML文件名
        /// </summary>
        public static string XmlFileName
        {
            set
            {
                if (File.Exists(value))
                {
                    mXmlFileName = value;
                    return;
                }
                // Not an EQException: its messages come from this very file.
                throw new FileNotFoundException("(EQException)The XML message file doesn't exist.", value);
            }
            get
            {
                return mXmlFileName;
            }
        }
        /// <summary>
        /// 输出文件的目录
        /// </summary>
        public static string OutputFilePath
        {
            set
            {
                // Existence is checked before indexing, so an empty string fails here with EQ1003
                // rather than with an index error.
                if (!System.IO.Directory.Exists(value))
                {
                    throw new EQException("EQ1003", value);
                }
                // Only a backslash counts as a trailing separator in this setter.
                if (value[value.Length - 1] == '\\')
                {
                    mOutputFilePath = value;
                    return;
                }

                mOutputFilePath = value+ "\\";
            }
            get
            {
                return mOutputFilePath;
            }
        }

        public static string TemplateFilePath
        {
            set
            {
                // Same rules as OutputFilePath, reported with EQ1038.
                if (!System.IO.Directory.Exists(value))
                {
                    throw new EQException("EQ1038", value);
                }
                if (value[value.Length - 1] == '\\')
                {
                    mTemplateFilePath = value;
                    return;
                }

                mTemplateFilePath = value + "\\";
            }
            get
            {
                return mTemplateFilePath;
            }
        }
    }
}
