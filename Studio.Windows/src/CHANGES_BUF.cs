/*
 * A counter plus exactly 50 CHANGES_RECORD entries, marshaled inline by value.
 */
namespace Studio.Windows
{
    using System.Runtime.InteropServices;

    public struct CHANGES_BUF
    {
        public uint counter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=50)]
        public CHANGES_RECORD[] pointrect;
    }
}
