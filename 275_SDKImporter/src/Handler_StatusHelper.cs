namespace SDKImporter
{
    /// <summary>
    /// The host's import status (texts and percent bar) as the importers drive it: each call does
    /// nothing when no status was handed in.
    /// </summary>
    static class Handler_StatusHelper
    {
        public static void Set_StatusText1Safe(this RT_Importer.IHandler_Status status, string text)
        {
            status?.Set_StatusText1(text);
        }

        public static void PercentBeginSafe(this RT_Importer.IHandler_Status status, int totalTicks)
        {
            status?.PercentBegin(totalTicks);
        }

        public static void PercentIncSafe(this RT_Importer.IHandler_Status status, int ticks)
        {
            status?.PercentInc(ticks);
        }

        public static void PercentEndSafe(this RT_Importer.IHandler_Status status)
        {
            status?.PercentEnd();
        }

        /// <summary>
        /// Ends a bar still running, so the next begin starts from nothing.
        /// </summary>
        public static void PercentClearSafe(this RT_Importer.IHandler_Status status)
        {
            status?.PercentEnd();
        }
    }
}
