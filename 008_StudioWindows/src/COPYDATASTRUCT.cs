namespace Studio.Windows
{
    using System;

    public struct COPYDATASTRUCT
    {
        public int dwData;
        /// <summary>
        /// Byte count at lpData; that memory must stay valid until SendMessage returns.
        /// </summary>
        public int cbData;
        public IntPtr lpData;
    }
}
