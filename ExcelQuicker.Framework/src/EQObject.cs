/*
 * Root of the library's objects: COM Missing for omitted arguments, Int32.MinValue for unset
 * integers, and a shallow Copy.
 */
using System;

namespace ExcelQuicker.Framework
{
    [Serializable()]
    public abstract class EQObject : MarshalByRefObject
    {
        protected object Missing
        {
            get
            {
                return System.Reflection.Missing.Value;
            }
        }
        protected const int DefaultInt = Int32.MinValue;
        /// <summary>
        /// 复制
        /// </summary>
        public EQObject Copy()
        {
            // MemberwiseClone copies fields only, so a copy shares collections and handlers with
            // its original.
            return (EQObject) this.MemberwiseClone();
        }
    }
}
