namespace Studio.Windows
{
    using System;

    public struct COPYDATASTRUCT
    {
        /// <summary>
        /// Pointer-sized (ULONG_PTR), so the fields after it sit where the native ones do.
        /// </summary>
        public IntPtr dwData;
        /// <summary>
        /// Byte count at lpData; that memory must stay valid until SendMessage returns.
        /// </summary>
        public int cbData;
        public IntPtr lpData;
    }
}
