namespace RT_PCB
{
    /// <summary>
    /// Low is 0 and High is 1.
    /// </summary>
    public enum TSignalLevel : byte
    {
        eLowLevel,
        eHighLevel,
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
