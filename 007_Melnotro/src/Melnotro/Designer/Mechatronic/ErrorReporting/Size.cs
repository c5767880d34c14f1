/*
 * Picks bytes, KB, MB or GB by 1024-based thresholds and prints the scaled value with the
 * culture's default fixed-point decimals, e.g. 1536 gives "1.50 KB" in English cultures.
 */
namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class Size
    {
        public static string Format(long size)
        {
            if (size < 1024)
                return string.Format("{0:F} Bytes", (double)size);
            if (size < 1024 * 1024)
                return string.Format("{0:F} KB", (double)size / 1024);
            if (size < 1024 * 1024 * 1024)
                return string.Format("{0:F} MB", (double)size / 1024 / 1024);

            return string.Format("{0:F} GB", (double)size / 1024 / 1024 / 1024);
        }
    }
}
