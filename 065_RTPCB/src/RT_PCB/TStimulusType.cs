namespace RT_PCB
{
    /// <summary>
    /// Constant level is 0 and is the zero default.
    /// </summary>
    public enum TStimulusType : byte
    {
        eConstantLevel,
        eSinglePulse,
        ePeriodicPulse,
    }

    /// <summary>
    /// First and Last bracket 0 to 2.
    /// </summary>
    public static class TStimulusTypeConsts
    {
        public const TStimulusType First = TStimulusType.eConstantLevel;
        public const TStimulusType Last = TStimulusType.ePeriodicPulse;
    }
}
