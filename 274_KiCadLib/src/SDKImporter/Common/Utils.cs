/*
 * Holds shared helpers: null-aware case-insensitive text comparison, KiCad version checks on
 * yyyyMMdd strings, and progress event data with a settable Cancel flag.
 */
using System;
using System.Globalization;

namespace SDKImporter.Common {
    static class Utils {
        public static bool SameText(string str1, string str2)
        {
            // Two nulls count as equal and a single null as unequal; otherwise the comparison is
            // ordinal and ignores case.
            if (str1==null && str2==null)
                return true;
            else if (str1 == null || str2 == null)
                return false;
            return string.Equals(str1, str2, System.StringComparison.OrdinalIgnoreCase);
        }

        public static string KicadV5Date()
        {
            return "20180722";
        }
        /// <summary>
        /// True only for a version strictly after this method's cutoff, so the cutoff day itself
        /// gives false; text not in yyyyMMdd form throws FormatException.
        /// </summary>
        static public bool IsV6(string version) {
            var vDate = DateTime.ParseExact(version, "yyyyMMdd", CultureInfo.InvariantCulture);
            var v6Date = new DateTime(2021, 12, 25);
            return (DateTime.Compare(vDate, v6Date) > 0);
        }
        static public bool IsV7(string version) {
            var vDate = DateTime.ParseExact(version, "yyyyMMdd", CultureInfo.InvariantCulture);
            var v6Date = new DateTime(2023, 2, 12);
            return (DateTime.Compare(vDate, v6Date) > 0);
        }
        static public bool IsV8(string version) {
            var vDate = DateTime.ParseExact(version, "yyyyMMdd", CultureInfo.InvariantCulture);
            var v6Date = new DateTime(2024, 2, 23);
            return (DateTime.Compare(vDate, v6Date) > 0);
        }
    }

    /// <summary>
    /// Holds total and processed counts fixed at construction; Cancel starts false and is the only
    /// field a handler can change.
    /// </summary>
    class ProgressEventArgs : EventArgs
    {
        public long TotalCount { get; private set; }
        public long TotalProgressed { get; private set; }

        public bool Cancel { get; set; }

        public ProgressEventArgs(long totalCount, long totalProgressed)
        {
            this.TotalCount = totalCount;
            this.TotalProgressed = totalProgressed;
            this.Cancel = false;
        }

    }
}
