namespace RT_ClientServerInterface
{
    /// <summary>
    /// Ordered from least to most severe, 0 to 3. Comparisons by value depend on this order.
    /// </summary>
    public enum TErrorLevel : byte
    {
        eErrorLevelNoReport,
        eErrorLevelWarning,
        eErrorLevelError,
        eErrorLevelFatal,
        eMajor,
        eMinor,
        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eError = eErrorLevelError,
        eWarning = eErrorLevelWarning,
        // Another version's names (part 085's harness ECO messages), read as the level of the same
        // meaning: a hint or information reports no error (the host's message tables hold the four
        // levels up to fatal only).
        ERROR_LEVEL_HINT = eErrorLevelNoReport,
        ieInformation = eErrorLevelNoReport,
        eInformation = eErrorLevelNoReport,
        // 139, 140, 141 and 167's information level: the host's info image is the no-report level's
        // (145's "[Info]" messages take it) and 167 walks the levels from it up to fatal.
        eLevelInfo = eErrorLevelNoReport,
        ieError = eErrorLevelError,
        // The simulation dashboard's (152) names of the message icons' levels.
        eNoError = eErrorLevelNoReport,
        eFatalError = eErrorLevelFatal
    }
    public static class TErrorLevelConsts
    {
        /// <summary>
        /// Inclusive bounds for iterating or validating a level.
        /// </summary>
        public const TErrorLevel First = TErrorLevel.eErrorLevelNoReport;
        public const TErrorLevel Last = TErrorLevel.eMinor;
    }
}
