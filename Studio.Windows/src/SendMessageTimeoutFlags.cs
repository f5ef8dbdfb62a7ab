/*
 * Flag bits for SendMessageTimeout. SMTO_NORMAL is zero, meaning no other flag is set.
 */
namespace Studio.Windows
{
    using System;

    [Flags]
    public enum SendMessageTimeoutFlags : uint
    {
        SMTO_ABORTIFHUNG = 2,
        SMTO_BLOCK = 1,
        SMTO_NORMAL = 0,
        SMTO_NOTIMEOUTIFNOTHUNG = 8
    }
}
