namespace SchLibGenerationTool.Common
{
    public static class CompareHelper
    {
        /// <summary>
        /// Settles a comparison that needs no values: the same object (or two nulls) is equal, and a
        /// null comes before anything else.
        /// </summary>
        public static bool TryCompare(object x, object y, out int result)
        {
            if (ReferenceEquals(x, y))
            {
                result = 0;
                return true;
            }
            if (x == null || y == null)
            {
                result = x == null ? -1 : 1;
                return true;
            }
            result = 0;
            return false;
        }

        /// <summary>
        /// Compares text as people read it: runs of digits by their number ("A2" before "A10"), the
        /// rest ignoring case.
        /// </summary>
        public static int StringCompareNatural(string x, string y)
        {
            if (TryCompare(x, y, out int result))
            {
                return result;
            }
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    result = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
                }
                else
                {
                    result = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                    i++;
                    j++;
                }
                if (result != 0)
                {
                    return result;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
