/*
 * Byte enum of three stimulus types 0 to 2, where the zero default is eConstantLevel.
 */
namespace Pcbtypes
{
    public enum TStimulusType : byte
    {
        eConstantLevel = 0,
        eSinglePulse = 1,
        ePeriodicPulse = 2
    }

    public static class TStimulusTypeConsts
    {
        public const TStimulusType First = TStimulusType.eConstantLevel;
        public const TStimulusType Last = TStimulusType.ePeriodicPulse;
    }
}
