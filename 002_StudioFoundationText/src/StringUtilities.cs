namespace Studio.Foundation.Text 
{
    public class StringUtilities
    {
        public static string Cut(string source, string prefix, string ending)
        {
            int index = source.IndexOf(prefix);
            // A prefix at position 0 is treated as missing, returning the source unchanged.
            if (index > 0)
            {
                source = source.Substring(index + prefix.Length);
                index = source.IndexOf(ending);
                // An ending directly after the prefix keeps the whole remainder.
                if (index > 0)
                    source = source.Substring(0, index);
            }
            return source;
        }
    }
}
