namespace Studio.Foundation.Text 
{
    public class StringUtilities
    {
        public static string Cut(string source, string prefix, string ending)
        {
            int index = source.IndexOf(prefix);
            // A missing prefix returns the source unchanged.
            if (index >= 0)
            {
                source = source.Substring(index + prefix.Length);
                index = source.IndexOf(ending);
                // A missing ending keeps the whole remainder.
                if (index >= 0)
                    source = source.Substring(0, index);
            }
            return source;
        }
    }
}
