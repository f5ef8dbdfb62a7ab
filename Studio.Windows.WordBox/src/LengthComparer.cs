/*
 * Orders strings shorter first, e.g. "cat" before "apple", breaking equal-length ties with
 * string.CompareTo.
 */
using System;
using System.Collections.Generic;

namespace Studio.Windows.WordBox
{
    public class LengthComparer : IComparer<String>
    {
        public int Compare(string x, string y)
        {
            return x.Length - y.Length == 0 ? x.CompareTo(y) : x.Length - y.Length;
        }
    }
}
