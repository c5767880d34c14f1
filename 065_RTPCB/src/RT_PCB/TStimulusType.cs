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

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        eStimulus_NotDriven,
        eStimulus_Pulse = eSinglePulse,
        eStimulus_Periodic = ePeriodicPulse,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        TSTIM_0 = 4,
        TSTIM_1 = 5,
        TSTIM_CLK_POS_EDGE = 6
    }

    /// <summary>
    /// First and Last bracket 0 to 2.
    /// </summary>
    public static class TStimulusTypeConsts
    {
        public const TStimulusType First = TStimulusType.eConstantLevel;
        public const TStimulusType Last = TStimulusType.TSTIM_CLK_POS_EDGE;
    }
}
