namespace RT_PCB
{
    /// <summary>
    /// Low is 0 and High is 1.
    /// </summary>
    public enum TSignalLevel : byte
    {
        eLowLevel,
        eHighLevel,

        // Another version's names that 038 reads: aliases of the kinds they name.
        eSigLevel_Low = eLowLevel,
        eSigLevel_High = eHighLevel,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        LEVEL_HIGH = eHighLevel,
        LEVEL_LOW = eLowLevel
    }

    /// <summary>
    /// First and Last bracket 0 to 1.
    /// </summary>
    public static class TSignalLevelConsts
    {
        public const TSignalLevel First = TSignalLevel.eLowLevel;
        public const TSignalLevel Last = TSignalLevel.eHighLevel;
    }
}
