/*
 * Base for charts with several data series. It keeps a table of data column indexes, each mapped
 * to a series name, plus one label column index. RenderTableBase checks both against the bound
 * table's column count.
 */
using System;
using System.Collections;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelQuicker.Framework
{
    public abstract class EQSeriesChart : EQChart
    {
        private int mLabelColumnIndex = EQObject.DefaultInt;
        /// <summary>
        /// The key is a column offset from the table's left edge and the value is the series name;
        /// a Hashtable keeps no insertion order, so the series order follows its enumeration.
        /// </summary>
        private Hashtable mDataColumnIndexes = new Hashtable();
        public int LabelColumnIndex
        {
            set
            {
                mLabelColumnIndex = value;
            }
            get
            {
                return mLabelColumnIndex;
            }
        }
        protected Hashtable DataColumnIndexes
        {
            get
            {
                return mDataColumnIndexes;
            }
        }

        /// <summary>
        /// 添加数据列
        /// </summary>
        public void AddDataColumnIndex(int index, string text)
        {
            // A second add for the same index is ignored and the first name is kept;
            // SetDataColumnIndex renames.
            if (!mDataColumnIndexes.ContainsKey(index))
                mDataColumnIndexes.Add(index, text);
        }
        /// <summary>
        /// 设置数据列
        /// </summary>
        public void SetDataColumnIndex(int index, string text)
        {
            // Does nothing for an index that was never added.
            if (mDataColumnIndexes.ContainsKey(index))
                mDataColumnIndexes[index] = text;
        }
        /// <summary>
        /// 移除数据列
        /// </summary>
        public void RemoveAt(int index)
        {
            // index is a column index key, not a position in the list.
            if (mDataColumnIndexes.ContainsKey(index))
                mDataColumnIndexes.Remove(index);
        }
        /// <summary>
        /// 移除数据列
        /// </summary>
        public void Remove()
        {
            mDataColumnIndexes.Clear();
        }
        /// <summary>
        /// 将相关表格和本对象进行绑定
        /// </summary>
        protected internal override void RenderTableBase(EQTableBase table)
        {
            base.RenderTableBase(table);

            int i = table.Table.Columns.Count;
            if (mLabelColumnIndex != EQObject.DefaultInt && mLabelColumnIndex >= i)
            {
                throw new EQException("EQ1033", base.GetType().ToString(), mLabelColumnIndex.ToString(EQKit.ObjNumberFormatInfo), i.ToString(EQKit.ObjNumberFormatInfo));
            }
            IDictionaryEnumerator iDictionaryEnumerator = mDataColumnIndexes.GetEnumerator();
            while (iDictionaryEnumerator.MoveNext())
            {
                int num = (int)iDictionaryEnumerator.Key;
                // Same bounds rule as the label index, e.g. with 4 columns a key of 4 raises
                // EQ1034.
                if (num != EQObject.DefaultInt && num >= i)
                {
                    Type type = base.GetType();
                    throw new EQException("EQ1034", type.ToString(), num.ToString(EQKit.ObjNumberFormatInfo), i.ToString(EQKit.ObjNumberFormatInfo));
                }
            }
        }
    }
}
