/*
 * Gives text objects such as EQCell their own style collection, created per instance;
 * EQCell.Output applies it to the target range after writing the value.
 */
using System;

namespace ExcelQuicker.Framework
{
    /// <summary>
    /// 本对象是EQCell的基类
    /// </summary>
    [Serializable()]
    public abstract class EQTextBase : EQRangeBase
    {
        private EQStyleBaseCollection mStyle = new EQStyleBaseCollection();
        /// <summary>
        /// 样式集
        /// </summary>
        public EQStyleBaseCollection Style
        {
            get
            {
                return this.mStyle;
            }
        }
        /// <summary>
        /// 添加样式
        /// </summary>
        public void AddStyle(EQStyleBase objEQStyleBase)
        {
            this.Style.Add(objEQStyleBase);
        }
    }
}
