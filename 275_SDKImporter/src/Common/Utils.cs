/*
 * Holds a case-insensitive text comparison that tolerates null, and the event data for progress
 * reports with a cancel flag.
 */
using System;

namespace SDKImporter.Common
{
    static class Utils
    {
        /// <summary>
        /// Two nulls are the same text; otherwise compared ignoring case.
        /// </summary>
        public static bool SameText(string str1, string str2)
        {
            // Two nulls match, but null and "" do not; "abc" and "ABC" match.
            if (str1 == null || str2 == null)
                return str1 == str2;
            return string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
        }
    }

    class ProgressEventArgs : EventArgs
    {
        public long TotalCount { get; private set; }
        public long TotalProgressed { get; private set; }
        /// <summary>
        /// A handler can set Cancel; the two counts are fixed when the object is built.
        /// </summary>
        public bool Cancel { get; set; }

        public ProgressEventArgs(long totalCount, long totalProgressed)
        {
            TotalCount = totalCount;
            TotalProgressed = totalProgressed;
        }
    }
}
